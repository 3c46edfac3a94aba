/*
 * Holds the same six kinds of pattern as HuashengRegex, fitted to different markup; the fields
 * stay null until InitProperty runs.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class JikeRegex
    {
        public static Regex resultRegex;
        public static Regex threadRegex;
        public static Regex urlRegex;
        public static Regex subjectRegex;
        public static Regex authorRegex;
        public static Regex messageRegex;

        public static void InitProperty()
        {
            // The ul's class must begin with mainResult or webList.
            resultRegex = new Regex(@"<ul class=""(mainResult|webList)[^""]*?"">[\s\S]+?</ul>");
            threadRegex = new Regex(@"<li>[\s\S]+?</li>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            subjectRegex = new Regex(@"<a[^>]*?href=""(?<url>[^""]+?)""[^>]*?>(?<subject>[\s\S]+?)</a>");
            // Splits a cite into author text before the inner span and the date inside it; both
            // groups may be empty.
            authorRegex = new Regex(@"<cite[^>]*?>(?<author>[\s\S]*?)<span>(?<date>[\s\S]*?)</span></cite>");
            messageRegex = new Regex(@"<p[^>]*?>(?<message>[\s\S]+?)</p>");
        }
    }
}
