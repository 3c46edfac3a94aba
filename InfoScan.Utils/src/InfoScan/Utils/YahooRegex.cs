/*
 * Holds patterns for a results list, null until InitProperty runs. Entries are li elements inside
 * the first results ul, and each field has a named group.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class YahooRegex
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
            // Lazy, so a nested ul ends the result block early.
            resultRegex = new Regex(@"<ul class=""results"">[\s\S]+?</ul>");
            threadRegex = new Regex(@"<li[^>]*?>[\s\S]+?</li>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            authorRegex = new Regex(@"<span class=""url"">(?<author>[\s\S]+?)</span>");
            messageRegex = new Regex(@"<div class=""desc"">(?<message>[\s\S]+?)</div>");
            // The date is taken as raw span text rather than by a digit shape, so relative wording
            // passes through unparsed.
            dateRegex = new Regex(@"<span class=""date"">(?<date>[\s\S]+?)</span>");
        }
    }
}
