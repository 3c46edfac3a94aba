namespace InfoScan.Collect
{
    /// <summary>
    /// 新闻采集
    /// </summary>
    public class NewsClient : BaseClient
    {
        public NewsClient(BaseUser user)
            : base(user)
        {
        }
    }
}
