namespace InfoScan.Collect
{
    /// <summary>
    /// 微博采集
    /// </summary>
    public class MicroClient : BaseClient
    {
        public MicroClient(BaseUser user)
            : base(user)
        {
        }
    }
}
