namespace InfoScan.Entity
{
    /// <summary>
    /// 页面信息
    /// </summary>
    public class HtmlEntity
    {
        /// 分段标记
        /// <summary>
        /// 索引
        /// </summary>
        public int SectionIndex { get; set; }
        /// <summary>
        /// 总分段数
        /// </summary>
        public int SectionTotal { get; set; }
        /// 分段标记

        /// <summary>
        /// 当前进度
        /// </summary>
        public int CurrentProgress { get; set; }
        /// <summary>
        /// 总进度
        /// </summary>
        public int TotalProgress { get; set; }

        /// 站点分类
        /// <summary>
        /// 站点分类
        /// </summary>
        public string SiteType { get; set; }
        /// <summary>
        /// 站点名称
        /// </summary>
        public string SiteName { get; set; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWord { get; set; }
        /// 站点分类

        /// <summary>
        /// 页面类型
        /// </summary>
        public int HtmlType { get; set; }
        /// <summary>
        /// 页面地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 页面内容
        /// </summary>
        public string Content { get; set; }
    }
}
