/*
 * Holds patterns for a news result list, null until InitProperty runs. The list is cut lazily at
 * the first closing ol, and entries are li elements. Subject and message patterns work on an
 * entry, and the subject is the only named group besides the message.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class SosoNewsRegex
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
            resultRegex = new Regex(@"<ol id=""result_list"">[\s\S]+?</ol>");
            // An opening tag can start a match only if no double quote appears before its closing
            // >.
            threadRegex = new Regex(@"<li[^""]*?>[\s\S]*?</li>");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<cite[^>]*?>[\s\S]+?</cite>");
            // This matches only an empty span whose id is digits followed by -content, such as
            // id="3-content".
            messageRegex = new Regex(@"<span[^>]*?id=""\d+-content""[^>]*?></span>");
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
