/*
 * Holds HTML-scraping regular expressions for a result list, its items, links, titled links,
 * attribute spans and paragraphs; every field stays null until InitProperty assigns it, so that
 * call must come first.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class HuashengRegex
    {
        public static Regex resultRegex;
        public static Regex threadRegex;
        public static Regex urlRegex;
        public static Regex subjectRegex;
        public static Regex authorRegex;
        public static Regex messageRegex;

        public static void InitProperty()
        {
            // Lazy [\s\S]+? spans line breaks yet stops at the first closing tag.
            resultRegex = new Regex(@"<ol>[\s\S]+?</ol>");
            threadRegex = new Regex(@"<li>[\s\S]+?</li>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            subjectRegex = new Regex(@"<a href=""(?<url>[^""]+?)""[^>]*?class=""resultTitle""[^>]*?>(?<subject>[\s\S]+?)</a>");
            authorRegex = new Regex(@"<span class=""attribute"">(?<value>[\s\S]+?)</span>");
            messageRegex = new Regex(@"<p>(?<message>[\s\S]+?)</p>");
        }
    }
}
