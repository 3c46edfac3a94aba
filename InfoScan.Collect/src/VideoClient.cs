namespace InfoScan.Collect
{
    /// <summary>
    /// 视频采集
    /// </summary>
    public class VideoClient : BaseClient
    {
        public VideoClient(BaseUser user)
            : base(user)
        {
        }
    }
}
