/*
 * Holds patterns for a results table, null until InitProperty runs. Rows are the entries, and
 * cells with fixed widths hold the subject and author. A nested tt12 table holds the message.
 */
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    public class XinhuaRegex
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
            resultRegex = new Regex(@"<table align=""center"" width=""880px"">[\s\S]+</table>");
            // The lookahead keeps a row only when whitespace and another row follow it, so the
            // last row does not match on its own. Anything else between two rows makes the lazy
            // match span both.
            threadRegex = new Regex(@"<tr>[\s\S]+?</tr>(?=[\s\r\n\t]*<tr>)");
            subjectRegex = new Regex(@"<td width=""614"">[\s\S]+?</td>");
            urlRegex = new Regex(@"<a[^>]*?href=[""'][^""']*?[""'][^>]*?>");
            authorRegex = new Regex(@"<td width=""135"">[\s\S]+?</td>");
            messageRegex = new Regex(@"<table[^>]*?class=""tt12""[^>]*?>[\s\S]+?</table>");
            // This accepts a yyyy-MM-dd shape or longer, up to seconds.
            dateRegex = new Regex(@"\d{4}(.\d{2}){2,5}");
        }
    }
}
