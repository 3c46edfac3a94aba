/*
 * Builds fixed index and file locations under the application's base directory as static readonly
 * strings with backslash separators. They are computed once when the class is first used and are
 * then shared by all callers.
 */
using System;
using System.Web;
namespace InfoScan.Utils
{
    /// <summary>
    /// 配置文件
    /// </summary>
    public class GlobalConfig
    {
        //系统基本路径
        public static readonly string HtmlIndexPath = AppDomain.CurrentDomain.BaseDirectory + "Index\\HtmlIndex";
        public static readonly string DocumentIndexPath = AppDomain.CurrentDomain.BaseDirectory + "Index\\DocumentIndex";
        public static readonly string ResultIndexPath = AppDomain.CurrentDomain.BaseDirectory + "Index\\ResultIndex";
        public static readonly string UrlIndexPath = AppDomain.CurrentDomain.BaseDirectory + "Index\\UrlIndex";
        /// <summary>
        /// Equals HtmlIndexPath plus a segments subfolder. PagePath below alone ends with a
        /// backslash, so a file name can be appended to it directly.
        /// </summary>
        public static readonly string HtmlFilePath = AppDomain.CurrentDomain.BaseDirectory + "Index\\HtmlIndex" + "\\segments";
        public static readonly string PagePath = AppDomain.CurrentDomain.BaseDirectory + "Index\\PageIndex\\";
    }
}
