using System;

namespace InfoScan.Entity
{
    /// <summary>
    /// 文档基本信息 
    /// </summary>
    public class DocumentEntity
    {
        /// <summary>
        /// 参考:参考Id
        /// </summary>

        public string Id { get; set; }
        /// <summary>
        /// 网址 : URL
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 主题|标题 : Title
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 内容|正文  : Body
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 作者 : Author
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 发布时间 : PubDate
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
