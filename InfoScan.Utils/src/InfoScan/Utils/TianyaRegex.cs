/*
 * Holds patterns for one result page, null until InitProperty runs. resultRegex is greedy to the
 * last closing div. Each entry is a listbox div with a numeric id, cut at the first closing div.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class TianyaRegex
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
            // The class must come before a digits-only id, exactly as written. A nested div inside
            // an entry ends the match early.
            threadRegex = new Regex(@"<div class=""listbox"" id=""\d+"">[\s\S]+?</div>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            // The author and message patterns have no named groups, so callers get whole p
            // elements.
            authorRegex = new Regex(@"<p class=""related"">[\s\S]+?</p>");
            messageRegex = new Regex(@"<p class=""summary"">[\s\S]+?</p>");
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
