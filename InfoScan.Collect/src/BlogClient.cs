namespace InfoScan.Collect
{
    /// <summary>
    /// 博客采集
    /// </summary>
    public class BlogClient : BaseClient
    {
        public BlogClient(BaseUser user)
            : base(user)
        {
        }
    }
}
