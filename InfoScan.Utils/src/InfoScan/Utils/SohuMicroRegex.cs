/*
 * Holds static Regex patterns for splitting a microblog page into posts and replies and reading
 * their ids, text, dates, counts, users and images. The fields stay null until InitProperty
 * assigns them, so it must run before any pattern is used.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace InfoScan.Utils
{
    [Serializable]
    public class SohuMicroRegex
    {
        public static Regex resultRegex, sendRegex, replyRegex, replyDocRegex,replyDateRegex, sourceRegex, msgRegex, forwardcountRegex, replycountRegex, dateRegex, userRegex, useridRegex;
        public static Regex messageRegex, mediaRegex, imageRegex, uidRegex, nameRegex, parentRegex;

        public static void InitProperty()
        { 
            resultRegex = new Regex("<div class=\"twis\">[\\s\\S]+</div>");
            // Each post runs from its id_con div up to, but not including, the next such div or
            // the pager paragraph, so the last post needs the pager after it.
            sendRegex = new Regex("<div id=\"(?<docid>\\d+?)_con\"[^>]*?>(?<value>[\\s\\S]+?)(?=(<div id=\"\\d+?_con\"[^>]*?>|<p class=\"page\">))");
            replyRegex = new Regex("<div[^>]*?id=\"rp.(?<docid>\\d+)\"[^>]*?>(?<value>[\\s\\S]+?)(?=<div[^>]*?id=\"rp.\\d+\"[^>]*?>|<p class=\"page\">)");
            // One script call supplies the parent id, reply id, target user id and user name.
            replyDocRegex = new Regex("reportRp.+?msgid:'(?<parentdocid>\\d+?)',rpid:'(?<docid>\\d+?)',replyTo:'(?<userid>\\d+?)',replyName:'(?<username>[^']+?)'.+?;");
            replyDateRegex = new Regex("<b class=\"tm\">[(](?<date>[^<]+?)[)]</b>");
            sourceRegex = new Regex("<b class=\"from\">通过(?<source>[\\s\\S]+?)</b>");
            msgRegex = new Regex("<p class=\"ugc( [^\"]*?)?\">(?<msg>[\\s\\S]+?)</p>");
            // The parenthesized count is optional, so the group is unset when no number is shown.
            forwardcountRegex = new Regex("<b>转发[\\s\\S]*?<q[^>]*?>(\\((?<forwardcount>\\d+)\\))?</q></b>");
            replycountRegex = new Regex("<b>评论[\\s\\S]*?<q[^>]*?>(\\((?<replycount>\\d+)\\))?</q></b>");
            // Two alternatives allow the title and class attributes in either order, and both fill
            // date.
            dateRegex = new Regex("<b class=\"tm\" title=\"(?<date>[^\"]+?)\">|<b title=\"(?<date>[^\"]+?)\" class=\"tm\">");
            userRegex = new Regex("<b class=\"nm\">[\\s\\S]*?<a title=\"(?<nick>[^\"]+?)\"[\\s\\S]*?</b>");
            useridRegex = new Regex("jsNickBox_(?<userid>\\d+)");

            messageRegex = new Regex("<blockquote[^>]*?>(?<msg>[\\s\\S]+?)</blockquote>");
            mediaRegex = new Regex("<div class=\"media\"[^>]*?>(?<media>[\\s\\S]+?)</div>");
            imageRegex = new Regex("<img[\\s\\S]*?src=\"(?<img>[^\"]+)\"[\\s\\S]*?>");
            uidRegex = new Regex("LOOKEDUSER.id='(?<userid>\\d+)';");
            nameRegex = new Regex("LOOKEDUSER.name='(?<name>[^']+)';");

            // Greedy, so value runs to the last twiB div in the input.
            parentRegex = new Regex("<div id=\"(?<docid>\\d+?)_(?<parentdocid>\\d+?)_con\"[^>]*?>(?<value>[\\s\\S]+)(?=<div class=\"twiB[^>]*?\">)");

        }

    }
}
