 
namespace InfoScan.Utils
{
    /// <summary>
    /// 系统配置类
    /// </summary>
    public class BaseSetting
    {
        /// <summary>
        /// 采集方式
        /// </summary>
        public int CollectMode { get; set; }
    
    }
}
