/*
 * Holds patterns for a web result list, null until InitProperty runs. The first ol of any
 * attributes bounds the results lazily, and li entries are matched in the same way.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class SosoWebRegex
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
            // Lazy, so a nested ol ends the match at its own closing tag.
            resultRegex = new Regex(@"<ol[^>]*?>[\s\S]+?</ol>");
            threadRegex = new Regex(@"<li[^""]*?>[\s\S]*?</li>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<cite[^>]*?>[\s\S]+?</cite>");
            // There is no named group: the whole p element, tags included, is the match.
            messageRegex = new Regex(@"<p[^>]*?>[\s\S]+?</p>");
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
