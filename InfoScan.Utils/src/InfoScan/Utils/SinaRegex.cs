/*
 * Holds patterns for one search result page, null until InitProperty runs. resultRegex is greedy
 * and spans to the last closing div, while threadRegex takes each r-info div lazily. The author
 * pattern keeps the whole span, tags included.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class SinaRegex
    {
        public static Regex resultRegex;
        public static Regex threadRegex;
        public static Regex urlRegex;
        public static Regex subjectRegex;
        public static Regex authorRegex;
        public static Regex messageRegex;
        public static Regex dateRegex;

        public static void InitProperty()
        {
            // The class may be "result" or "result-boxes".
            resultRegex = new Regex(@"<div class=""result(-boxes)?"">[\s\S]+</div>");
            // Any class starting with r-info qualifies. The lazy body may be empty, and it ends at
            // the first closing div.
            threadRegex = new Regex(@"<div class=""r-info[^""]*?"">[\s\S]*?</div>");
            subjectRegex = new Regex(@"<h2>(?<subject>[\s\S]+?)</h2>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<span class=""fgray"">[\s\S]+?</span>");
            messageRegex = new Regex(@"<p class=""content"">(?<message>[\s\S]+?)</p>");
            // Fits a yyyy-MM-dd HH:mm:ss shape with any single separator.
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
