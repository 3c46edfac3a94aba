/*
 * Holds patterns for a results table, null until InitProperty runs. The table, its rows and the
 * cells are picked out by lazy matches. The subject and count cells are recognised only by their
 * width attribute, and most field patterns carry named groups.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class PeopleRegex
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
            resultRegex = new Regex(@"<table class=""list_content search_content""[^>]*?>[\s\S]+?</table>");
            threadRegex = new Regex(@"<tr>[\s\S]+?</tr>");
            // There is no named group, so the match is the whole width-607 cell, tags included.
            subjectRegex = new Regex(@"<td[^>]*?width=""607""[^>]*?>[\s\S]+?</td>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            // This takes the first span of any class.
            authorRegex = new Regex(@"<span[^>]*?>(?<author>[\s\S]+?)</span>");
            messageRegex = new Regex(@"<p[^>]*?>(?<message>[\s\S]+?)</p>");
            // The reply digits must follow the opening tag directly. For a lone "12" the
            // backtracking gives reply 1 and view 2.
            countRegex = new Regex(@"<td[^>]*?width=""102""[^>]*?>(?<reply>\d+)[\s\S]*?(?<view>\d+)[\s\S]*?</td>");
            dateRegex = new Regex(@"\d{4}(.\d{2}){5}");
        }
    }
}
