/*
 * Holds patterns for a results list, null until InitProperty runs. Entries are li elements, and
 * each field, including a raw date span, is captured in a named group.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class YoudaoRegex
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
            // The results ul may carry further attributes after its class.
            resultRegex = new Regex(@"<ul class=""results""[^>]*?>[\s\S]+?</ul>");
            threadRegex = new Regex(@"<li[^>]*?>[\s\S]+?</li>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            // This takes the first nobr element in the entry.
            authorRegex = new Regex(@"<nobr>(?<author>[\s\S]+?)</nobr>");
            // Only a p tag with no attributes matches.
            messageRegex = new Regex(@"<p>(?<message>[\s\S]+?)</p>");
            dateRegex = new Regex(@"<span class=""date"">(?<date>[\s\S]+?)</span>");
        }
    }
}
