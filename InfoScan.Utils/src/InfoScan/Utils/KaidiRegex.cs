/*
 * Holds the patterns for one site's search result page, null until InitProperty runs. resultRegex
 * is greedy and spans from the result div to the last closing div in the text. threadRegex stops
 * at the first closing div. The other patterns pick fields out of a piece of that HTML.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class KaidiRegex
    {
        public static Regex resultRegex;
        public static Regex threadRegex;
        public static Regex urlRegex;
        public static Regex subjectRegex;
        public static Regex authorRegex;
        public static Regex messageRegex;
        public static Regex countRegex;
        public static Regex dateRegex;

        public static void InitProperty()
        {
            resultRegex = new Regex(@"<div class=""search-result-r"">[\s\S]+</div>");
            threadRegex = new Regex(@"<div class=""search-result-list"">[\s\S]+?</div>");
            subjectRegex = new Regex(@"<h2>(?<subject>[\s\S]+?)</h2>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<span class=""c-main"">(?<author>[\s\S]+?)</span>");
            messageRegex = new Regex(@"<p[^>]*?>(?<message>[\s\S]+?)</p>");
            // The two numbers are split on the slash, so "12/340" gives reply 12 and view 340.
            countRegex = new Regex(@"<span class=""c-alarm"">(?<reply>\d+)/(?<view>\d+)</span>");
            // Four digits, then five pairs each led by any single character, which fits a
            // yyyy-MM-dd HH:mm:ss shape. A time without seconds does not match.
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
