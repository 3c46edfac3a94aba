/*
 * Holds patterns for one result page, null until InitProperty runs. The page spans greedily to the
 * last closing div, and listbox divs with numeric ids form the entries.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class WangyiRegex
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
            resultRegex = new Regex(@"<div class=""searchlist"">[\s\S]+</div>");
            threadRegex = new Regex(@"<div class=""listbox"" id=""\d+"">[\s\S]+?</div>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<p class=""related"">[\s\S]+?</p>");
            messageRegex = new Regex(@"<p class=""summary"">[\s\S]+?</p>");
            // Two to five separated pairs after the year. A yyyy-MM-dd shape matches, and so does
            // one carrying time up to seconds.
            dateRegex = new Regex(@"\d{4}(.\d{2}){2,5}");
        }
    }
}
