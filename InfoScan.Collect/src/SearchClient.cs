namespace InfoScan.Collect
{
    /// <summary>
    /// 搜索采集
    /// </summary>
    public class SearchClient : BaseClient
    {
        public SearchClient(BaseUser user)
            : base(user)
        {
        }
    }
}
