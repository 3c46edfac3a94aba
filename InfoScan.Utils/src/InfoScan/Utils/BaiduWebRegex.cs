/*
 * Holds, for each kind of site, a set of Regex patterns that pull search results, forum threads,
 * posts, replies and their fields out of fetched HTML. Each class keeps its patterns in public
 * static fields that stay null until its InitProperty method assigns them, so InitProperty must
 * run before any field is read; calling it again replaces the instances. The patterns are shaped
 * to work in layers: a result pattern isolates the list region, a thread pattern splits it into
 * items, and field patterns read named groups such as subject, author, date or msg from each item.
 */
using System;
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    [Serializable]
    public class BaiduWebRegex
    {
        /// <summary>
        /// Callers read the named groups docUrl, docid, subject, msg and author; the four author
        /// patterns each match a different markup for the same field.
        /// </summary>
        public static Regex resultRegex, threadRegex, subjectRegex, messageRegex, authorRegex, authorRegex2, authorRegex3, authorRegex4;

        public static void InitProperty()
        { 
            // Greedy, so the match runs from the content_left opening tag to the last closing div
            // in the input, not to that div's own end tag.
            resultRegex = new Regex("<div id=\"content_left\">[\\s\\S]+</div>");
            // Lazy, so each match stops at the first closing table tag; the optional -op suffix
            // lets both result and result-op tables through.
            threadRegex = new Regex("<table[^>]*?class=\"result(-op)?\"[^>]*?>[\\s\\S]+?</table>");
            // docUrl holds the whole link and docid only the part after url=; the unescaped dot
            // before url matches any one character.
            subjectRegex = new Regex("<h3 class=\"t\">[\\s]*<a[\\s\\S]+?href=\"(?<docUrl>http://www.baidu.com/link.url=(?<docid>[^\"]+?))\"[\\s\\S]+?>(?<subject>[\\s\\S]+?)</h3>");
            // The quotes around -1 are optional, so both size=-1 and size="-1" match.
            messageRegex = new Regex("<font size=[\"]?-1[\"]?>(?<msg>[\\s\\S]+?)</font>");
            // author is the text before the first " - " separator inside the paragraph.
            authorRegex = new Regex("<p class=\"g\">(?<author>[\\s\\S]+?)(?: - )[\\s\\S]+?</p>");
            authorRegex2 = new Regex("<span class=\"g\">(?<author>[\\s\\S]+?)</span>");
            // This pattern and the next find the author by a green colour, given either in a style
            // attribute or in a font color attribute.
            authorRegex3 = new Regex("<span[^>]*?style=\"color:#008000\"[^>]*?>(?<author>[\\s\\S]+?)</span>");
            authorRegex4 = new Regex("<font[^>]*?color=\"#008000\"[^>]*?>(?<author>[\\s\\S]+?)</font>");
        }
    }

    /// <summary>
    /// 百度资讯搜索模版
    /// </summary>
    public class BaiduNewsRegex
    {
        /// <summary>
        /// 百度资讯正则初始化
        /// </summary>
        public static void InitProperty()
        {
            // Lazy, so this stops at the first closing div after the r container opens.
            resultRegex = new Regex("<div id=\"r\">[\\s\\S]+?</div>");
            threadRegex = new Regex("<table[^>]*?>[\\s\\S]+?</table>");
            // These read key: 'value' pairs from script text; a value cannot contain a single
            // quote, since each one stops at the first quote.
            titleRegex = new Regex("title:[\\s]*'(?<subject>[^']+?)',");
            urlRegex = new Regex("url:[\\s]*'(?<url>[^']+?)',");
            imageUrlRegex = new Regex("imgurl:[\\s]*'(?<imgurl>[^']+?)',");
            // author is the run of non-space characters before the first space and date is the
            // rest up to the quote; for source: 'abc 3h', author is abc and date is 3h.
            sourceRegex = new Regex("source: '(?<author>[^\\s]+?) (?<date>[^']+?)',");
            // Unlike the others this needs no trailing comma, so it also matches the last pair in
            // a block.
            msgRegex = new Regex("abs:[\\s]*'(?<msg>[^']+?)'");
        }

        public static Regex resultRegex, threadRegex, titleRegex, urlRegex, imageUrlRegex, sourceRegex, msgRegex;
    }

    /// <summary>
    /// 百度贴吧的正则表达式
    /// </summary>
    public class BaiduTiebaRegex
    {
        public static void InitProperty()
        { 
            resultRegex = new Regex("<div class=\"s_post_list\">[\\s\\S]+</div>");
            // The lookahead ends each post just before the next s_post div or the history div
            // without consuming it, so consecutive matches get one post each; a post followed by
            // neither marker is not matched.
            threadRegex = new Regex("<div class=\"s_post\">[\\s\\S]+?(?=<div class=\"s_post\">|<div class=\"history_con clearfix\">)");
            // pid comes from the query part of the link and cid from the fragment after #.
            subjectRegex = new Regex("<a class=\"bluelink\" href=\"/p/\\d+.pid=(?<pid>\\d+)&cid=\\d+#(?<cid>\\d+)\"[^>]*?>(?<subject>[\\s\\S]+?)</a>");
            contentRegex = new Regex("<div class=\"p_content\">(?<msg>[\\s\\S]+?)</div>");
            // One match yields both author and date, taken from the violet and green font tags
            // that follow the fixed label.
            authorRegex = new Regex("作者：[\\s\\S]*?<font class=\"p_violet\">(?<author>[\\s\\S]+?)</font>[\\s\\S]*?<font class=\"p_green\">(?<date>[\\s\\S]+?)</font>");
        }

        public static Regex resultRegex, threadRegex, subjectRegex, contentRegex, authorRegex, dateRegex;
    }
   
    /// <summary>
    /// 谷歌搜索模块的解析
    /// </summary>
    public class GoogleSearchRegex
    {
        public static Regex resultRegex, subjectRegex, messageRegex, authorRegex;

        public static void InitProperty()
        {
            // Lazy, so each match is one li item up to the first closing li; the field patterns
            // below stop at their first closing tag the same way.
            resultRegex = new Regex("<li class=\"g\">[\\s\\S]*?(?:</li>)");
            subjectRegex = new Regex("<h3>(?<subject>[\\s\\S]*?)(?:</h3>)");
            authorRegex = new Regex("<div class=\"f kv\">(?<author>[\\s\\S]*?)(?:</div>)");
            messageRegex = new Regex("<div class=\"st\">(?<message>[\\s\\S]*?)(?:</div>)");
        }
    }

    /// <summary>
    /// 爬虫使用
    /// </summary>
    [Serializable]
    public class BaiduBbsRegex
    {
        public static Regex threadRegex, subjectRegex, contentRegex, comefromRegex;
        public static Regex messageRegex, replyRegex;
        public static Regex replyUseridRegex, replyDateRegex, replyContentRegex;
        public static void InitProperty()
        {
            // threadInfo is the double-quoted data-field attribute and content is the item body up
            // to the first closing li.
            threadRegex = new Regex("<li class=\"j_thread_list[^\"]*?\"[^>]*?data-field=\"(?<threadInfo>[^\"]+?)\">(?<content>[\\s\\S]+?)</li>");
            subjectRegex = new Regex("<a[^>]+?class=\"j_th_tit\">(?<subject>[\\s\\S]+?)</a>");
            // documentInfo is single-quoted here; the lookahead ends each post before the next
            // l_post div or the core_ding_last div, so the last post is matched only when that div
            // follows it.
            contentRegex = new Regex("<div class=\"l_post[^\"]*?\" data-field='(?<documentInfo>[^']+?)'[^>]*?>(?<content>[\\s\\S]+?)(?=<div class=\"l_post[^\"]*?\"[^>]*?>|<div id=\"core_ding_last\"[^>]*?>)");
            messageRegex = new Regex("<div[^>]*?class=\"d_post_content\">(?<msg>[\\s\\S]+?)</div>");
            // replyJson takes the single-quoted data-field of each sub-reply item.
            replyRegex = new Regex("<li class=\"lzl_single_post[^\"]*?\"[^>]*?data-field='(?<replyJson>[^']+?)'>(?<content>[\\s\\S]+?)</li>");
            replyDateRegex = new Regex("<span class=\"lzl_time\">(?<date>[\\s\\S]+?)</span>");
            replyContentRegex = new Regex("<span class=\"lzl_content_main\">(?<content>[\\s\\S]+?)</span>");
            // userid is the digit run right after /i/ in the link path.
            replyUseridRegex = new Regex("<a class=\"lzl_p_p\" href=\"/i/(?<userid>\\d+)[^>]+?>");
        }
    }

    /// <summary>
    /// bbs模版
    /// </summary>
    [Serializable]
    public class DiscuzBbsRegex
    {
        public static Regex forumRegex, resultRegex, threadRegex, tidRegex, subjectRegex, authorRegex, numRegex, msgRegex, replyRegex;
        public static Regex replyAuthorRegex, replyDateRegex, replyMsgRegex;

        public static void InitProperty()
        {
            // Matches any non-empty input whole, so this stage passes the entire page on.
            resultRegex = new Regex("[\\s\\S]+");
            // Quotes may be single or double, and any one character may sit between the key word
            // and the digits, so href="forumdisplay.php?fid=12" gives id 12.
            forumRegex = new Regex("href=[\"'][^\"']*?(fid|forum|showforum).(?<id>\\d+)[^\"']*?[\"']");
            threadRegex = new Regex("<tbody( id=\"\\w+.\\d+\")?[^>]*?>(?<content>[\\s\\S]+?)</tbody>");
            // Both alternatives fill the same docid group; thread-345-1-1.html gives 345.
            tidRegex = new Regex("thread.(?<docid>\\d+)|showtopic.(?<docid>\\d+)");
            subjectRegex = new Regex("<t(d|h) class=\"(subject|new|common)[^\"]*?\">(?<subject>[\\s\\S]+?)</t(d|h)>");
            // userid follows uid or userinfo plus one separator character, author is the link text
            // and date is the em text.
            authorRegex = new Regex("<t(d|h) class=\"(author|by)\">[\\s\\S]*?<cite>[\\s\\S]*?<a[^>]*?(uid|userinfo).(?<userid>\\d+)[^>]*?>(?<author>[\\s\\S]+?)</a>[\\s\\S]*?</cite>[\\s\\S]*?<em>(?<date>[\\s\\S]+?)</em>[\\s\\S]*?</td>");
            // For <td class="num"><em>5</em> / 120</td>, replyCount is 5 and readCount is 120; the
            // tags around the second number are optional.
            numRegex = new Regex("<t(d|h) class=\"num(s)?\"><[^>]+?>(?<replyCount>\\d+)<[^>]+?>[\\s\\S]*?/[\\s\\S]*?(<[^>]+?>)?(?<readCount>\\d+)(<[^>]+?>)?</td>");
            // Accepts either a td or a div whose id starts with message or postmessage.
            msgRegex = new Regex("<(td|div)[^>]*?id=\"(message|postmessage)[^\"]*?\"[^>]*?>(?<message>[\\s\\S]+?)</(td|div)>");
            replyRegex = new Regex("");
        }
    }

    /// <summary>
    /// 基于phpwind的bbs模板
    /// </summary>
    [Serializable]
    public class PhpwindBbsRegex
    {
        public static Regex forumRegex, threadRegex, tidRegex, subjectRegex, authorRegex, numRegex, msgRegex, replyRegex;
        public static Regex replyAuthorRegex, replyDateRegex, replyMsgRegex;

        public static void InitProperty()
        {
            // These repeat the Discuz patterns, except that subjectRegex does not accept the
            // common class and this class has no result pattern.
            forumRegex = new Regex("href=[\"'][^\"']*?(fid|forum|showforum).(?<id>\\d+)[^\"']*?[\"']");
            threadRegex = new Regex("<tbody( id=\"\\w+.\\d+\")?[^>]*?>(?<content>[\\s\\S]+?)</tbody>");
            tidRegex = new Regex("thread.(?<docid>\\d+)|showtopic.(?<docid>\\d+)");
            subjectRegex = new Regex("<t(d|h) class=\"(subject|new)[^\"]*?\">(?<subject>[\\s\\S]+?)</t(d|h)>");
            authorRegex = new Regex("<t(d|h) class=\"(author|by)\">[\\s\\S]*?<cite>[\\s\\S]*?<a[^>]*?(uid|userinfo).(?<userid>\\d+)[^>]*?>(?<author>[\\s\\S]+?)</a>[\\s\\S]*?</cite>[\\s\\S]*?<em>(?<date>[\\s\\S]+?)</em>[\\s\\S]*?</td>");
            numRegex = new Regex("<t(d|h) class=\"num(s)?\"><[^>]+?>(?<replyCount>\\d+)<[^>]+?>[\\s\\S]*?/[\\s\\S]*?(<[^>]+?>)?(?<readCount>\\d+)(<[^>]+?>)?</td>");
            msgRegex = new Regex("<(td|div)[^>]*?id=\"(message|postmessage)[^\"]*?\"[^>]*?>(?<message>[\\s\\S]+?)</(td|div)>");
            replyRegex = new Regex("");
        }
    }

    /// <summary>
    /// 网易博客所需要的正则表达式
    /// </summary>
    [Serializable]
    public class WangyiBlogRegex
    {
        public static Regex userGroupRegex, userInfoRegex,userDescRegex, blogRegex;
        public static void InitProperty()
        {
            userGroupRegex = new Regex(" <textarea name=\"js\">[\\s\\S]+?this.p[\\s]*?=[\\s]*?(?<group>[\\s\\S]+?)</textarea>");
            // userinfo stops at the first semicolon after the assignment.
            userInfoRegex = new Regex("UD.host[\\s]*?=[\\s]*?(?<userinfo>[\\s\\S]+?);");
            userDescRegex = new Regex("<meta name=\"description\" content=\"(?<desc>[^\"]+?)\"/>");
            // Splits s-numbered script assignments into key and value, leaving the next ;sN.
            // prefix unconsumed; for ;s0.title='A';s1.id=5;s2.z=1 it yields title='A' and id=5,
            // and z is skipped because no marker follows it.
            blogRegex = new Regex(";[^.]+?[.](?<key>[^=]+?)=(?<value>[\\s\\S]+?)(?=;s\\d+.)");
        }
    }
    [Serializable]
    public class WangyiNewsRegex
    {
        public static Regex urlRegex, pageRegex,msgRegex, subjectRegex, dateRegex, authorRegex, contentRegex;
        public static void InitProperty()
        {
            urlRegex = new Regex("http://news.163.com/\\d+/\\d+/\\d+/(?<id>\\w+).html");
            // Has no capture group: the whole match, from the endContent div to the pager comment,
            // is the body.
            msgRegex = new Regex("<div class=\"endContent\">[\\s\\S]+?<!-- 分页 -->");
            subjectRegex = new Regex("<h1 id=\"h1title\">(?<subject>[\\s\\S]+?)</h1>");
            // Four digits, then five pairs of one separator character and two digits, cover year
            // through seconds in one match.
            dateRegex = new Regex("\\d{4}(.\\d{2}){5}");
            authorRegex = new Regex("来源: <a[^>]+?>(?<author>[\\s\\S]+?)</a>");
            // Group 1 keeps the address up to the underscore and group 2 the anchor suffix; the
            // page number between them is in neither group.
            pageRegex = new Regex("(http://news.163.com/special/[^/]+?/[^_]+?_)\\d+(.html#headList)");
            contentRegex = new Regex("<p>[\\s\\S]+?</p>");
        }
    }
    public class BingRegex
    {
        public static Regex resultRegex, threadRegex,urlRegex, subjectRegex, authorRegex,messageRegex;

        public static void InitProperty()
        {
            // Lazy, stopping at the first closing ul.
            resultRegex = new Regex("<ul[^>]*?class=\"sb_results\">[\\s\\S]+?</ul>");
            threadRegex = new Regex("<li[^>]*?>[\\s\\S]+?</li>");
            // Has no group; the match is the whole opening anchor tag, href included.
            urlRegex = new Regex("<a[^>]*?href=[\"'][^\"']*?[\"'][^>]*?>");
            subjectRegex = new Regex("<h3[^>]*?>(?<subject>[\\s\\S]+?)</h3>");
            authorRegex = new Regex("<cite[^>]*?>(?<author>[\\s\\S]+?)</cite>");
            messageRegex = new Regex("<p>(?<message>[\\s\\S]+?)</p>");
        }
    }

    public class GoogleRegex
    {
        public static Regex resultRegex, threadRegex, urlRegex, subjectRegex, authorRegex, messageRegex;

        public static void InitProperty()
        {
            // Greedy, so this runs to the last closing ol in the input.
            resultRegex = new Regex("<ol[^>]*?(?:id=\"rso\")>[\\s\\S]+</ol>");
            threadRegex = new Regex("<li[^>]*?>[\\s\\S]+?</li>");
            urlRegex = new Regex("<a[^>]*?href=[\"'][^\"']*?[\"'][^>]*?>");
            subjectRegex = new Regex("<h3[^>]*?>(?<subject>[\\s\\S]+?)</h3>");
            authorRegex = new Regex("<cite[^>]*?>(?<author>[\\s\\S]+?)</cite>");
            messageRegex = new Regex("<(span|div)[^>]*class=\"st\"></(span|div)>");
        }
    }
}
