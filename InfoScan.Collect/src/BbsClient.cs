namespace InfoScan.Collect
{
    /// <summary>
    /// 论坛采集
    /// </summary>
    public class BbsClient : BaseClient
    {
        public BbsClient(BaseUser user)
            : base(user)
        {
        }
    }
}
