/*
 * Holds site-independent patterns for pulling links, titles and authors out of arbitrary result
 * HTML. The static fields stay null until InitProperty assigns them, and each call replaces them
 * with new instances for every caller.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class GeneralUtil
    {
        /// <summary>
        /// The url group takes the href value up to a quote or whitespace. The subject group is the
        /// lazy inner HTML up to the first closing a tag, so nested tags remain in it.
        /// </summary>
        public static Regex subjectRegex;
        public static Regex dateRegex;
        /// <summary>
        /// All four alternatives fill the same author group. In the labelled form, the text runs
        /// only to the end of the line, because . stops at a newline.
        /// </summary>
        public static Regex authorRegex;
        // 作者过滤, 用于只保留作者名, 去除一些不必要的信息
        public static Regex authorFilterRegex;

        public static void InitProperty()
        {
            // 由于这个是通用模板，标题里面硬生生加了br标签就没法匹配了，所以改为识别所有a标签，后续再对a标签里面的子标签进行过滤
            subjectRegex = new Regex(@"<a[^>]*?href=[""']?(?<url>[^""'\s]+)[""']?[^>]*?>(?<subject>[\s\S]+?)</a>");
            dateRegex = new Regex(@"(?<=[^\d])\d{4}([\s-/:]\d{1,2}){2,5}|\d+[\s]*?(秒前|分钟前|小时前|今天|昨天|前天)");
            // 贴吧那边会用a标签包围, 需要把外面的a标签去除
            // 水木的bbs里没有url这种东西!.因此.作者只能通过别的方式得到
            // 作者能被提取出来的形式
            // 作者：xxx 或 发帖人：xxx
            // <a href="...user...">xxx</a>
            // <cite>xxx</cite>
            // <span class="url">xxx</span>
            authorRegex = new Regex(@"(作者|发帖人)：(?<author>([\t\r\n\s]*<a[^>]*?>[\s\S]*?</a>[\t\r\n\s]*)?.+)|<a[^>]*?href=[""']?[^""'\s]+(user|/u/\d+)[^""'\s]+[""']?[^>]*?>(?<author>[\s\S]+?)</a>|<cite[^>]*?>(?<author>[\s\S]+?)</cite>|<span class=""url"">(?<author>[\s\S]+?)</span>");
            // Each match is one run of non-whitespace, so on "  xxx yyy" the matches are "xxx" and
            // "yyy".
            authorFilterRegex = new Regex("[^\\s\t\r\n]+");
        }
    }
}
