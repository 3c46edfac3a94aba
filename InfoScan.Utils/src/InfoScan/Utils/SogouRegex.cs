using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class SogouRegex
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
            resultRegex = new Regex(@"<div class=""results"">[\s\S]+</div>");
            // A result has no closing tag of its own, so the match ends just before the next "rb"
            // div, or before the <!-- z --> marker after the last one.
            threadRegex = new Regex(@"<div class=""rb[^""]*?""[^""]*?>[\s\S]*?(?=<div class=""rb[^""]*?""[^""]*?>|<!-- z -->)");
            subjectRegex = new Regex(@"<h3[^>]*?>(?<subject>[\s\S]+?)</h3>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            // With no named group, the whole cite element is the match.
            authorRegex = new Regex(@"<cite[^>]*?>[\s\S]+?</cite>");
            messageRegex = new Regex(@"<div class=""ft"">[\s\S]+?</div>");
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
