/*
 * Fetches a page by URL with the Winista HtmlParser library and returns the HTML or plain text of
 * the tags selected by tag name or by an attribute pattern. Each public method builds its own
 * parser through CreateParser, which gives null for an empty URL or when building fails; in that
 * case the method returns an empty string. Matching nodes are collected with a library filter and
 * rendered by GetContent(NodeList, ContentType), which joins the tags one after another.
 */
using System;
using System.Linq;
using System.Text;
using Winista.Text.HtmlParser;
using Winista.Text.HtmlParser.Filters;
using Winista.Text.HtmlParser.Http;
using Winista.Text.HtmlParser.Util;

namespace InfoScan.Utils
{
    /// <summary>
    /// Html 解析类。
    /// </summary>
    public class HtmlParser
    {
        private static Winista.Text.HtmlParser.Parser CreateParser(string url)
        {
            Winista.Text.HtmlParser.Parser parser = null;
            if (string.IsNullOrEmpty(url))
                return null;
           
            Uri u = null;
            // Any exception from building the Uri, such as for a relative or badly formed address,
            // or from creating the protocol or parser, is swallowed. The method then returns null,
            // so callers cannot tell a failed address from a page with no matches.
            try
            {
                u = new Uri(url);
                HttpProtocol http = new HttpProtocol(u);
                parser = new Winista.Text.HtmlParser.Parser(http);
            }
            catch{}
            return parser;
        }

        private static NodeList GetNodeList(Parser parser)
        {
            NodeFilter nodeClassFilter = new NodeClassFilter();
            NodeList resultList = parser.Parse(nodeClassFilter);
            return resultList;
        }

        private static NodeList GetNodeListByTag(string tag, Parser parser)
        {
            NodeFilter nodeClassFilter = new TagNameFilter(tag);
            NodeList resultList = parser.Parse(nodeClassFilter);
            return resultList;
        }

        private static NodeList GetNodeListByAttribute(string attribute, string attributePattern, Parser parser)
        {
            // The attribute name and pattern are handed to the library filter unchanged; nothing
            // is validated here.
            NodeFilter nodeClassFilter = new AttributeRegexFilter(attribute, attributePattern);
            NodeList resultList = parser.Parse(nodeClassFilter);
            return resultList;
        }

        private static string GetContent(NodeList nodeList, ContentType type)
        {
            // A null or empty node list gives an empty string, not null.
            if (null == nodeList || nodeList.Count <= 0)
                return string.Empty;
            StringBuilder content = new StringBuilder();
            for (int i = 0; i < nodeList.Count; i++)
            {
                // Nodes that are not tags, such as text or comment nodes, come back null from
                // GetTag and are skipped without adding a line.
                ITag tagText = GetTag(nodeList[i]);
                if (null != tagText)
                {
                    // For a ContentType other than Html or Text, nothing is added for the tag, yet
                    // the newline below still is.
                    if (type == ContentType.Html)
                        content.Append(tagText.ToHtml());
                    else if (type == ContentType.Text)
                        content.Append(tagText.ToPlainTextString());
                    // Every rendered tag is followed by a newline, so two matching tags rendered
                    // as text "A" and "B" give "A" newline "B" newline, with a trailing newline.
                    content.Append(Environment.NewLine);
                }

            }
            return content.ToString();
        }
        private static ITag GetTag(INode node)
        {
            if (null == node)
                return null;
            return node as ITag;
        }

        private static string GetContent(string tag, ContentType contentType, Parser parser)
        {
            if (null == parser)
                return string.Empty;
            NodeList nodeList = GetNodeListByTag(tag, parser);
            return GetContent(nodeList, contentType);
        }
        private static string GetContent(string attribute, string attributePattern, ContentType contentType, Parser parser)
        {
            if (null == parser)
                return string.Empty;
            NodeList nodeList = GetNodeListByAttribute(attribute, attributePattern, parser);
            return GetContent(nodeList, contentType);
        }
        /// <summary>
        /// 取指定内容
        /// </summary>
        /// <param name="url"> 页面地址 </param>
        /// <param name="tag"> 标记 </param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public static string GetContent(ref string url, string tag, ContentType contentType)
        {
            // The caller's url variable is overwritten with the parser's URL property only when a
            // parser was created; on failure it is left unchanged and an empty string comes back.
            Winista.Text.HtmlParser.Parser parser = CreateParser(url);
            if (null == parser)
                return string.Empty;
            
            url = parser.URL;
            
            return GetContent(tag, contentType, parser);
        }
        /// <summary>
        /// 取指定内容
        /// </summary>
        /// <param name="url"> 页面地址 </param>
        /// <param name="attribute">属性（如：id、name、class）</param>
        /// <param name="attributePattern">属性值</param>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public static string GetContent(string url, string attribute, string attributePattern, ContentType contentType)
        {
            // Unlike the tag-name overload, this one does not pass the URL back to the caller.
            Winista.Text.HtmlParser.Parser parser = CreateParser(url);
            if (null == parser)
                return string.Empty;

            return GetContent(attribute, attributePattern, contentType,parser);
        }

        /// <summary>
        /// 取文章内容
        /// </summary>
        /// <param name="url"> 页面地址 </param>
        ///  <param name="contentType"></param>
        /// <returns></returns>
        public static string GetBody(string url, ContentType contentType)
        {
            Winista.Text.HtmlParser.Parser parser = CreateParser(url);
            if (null == parser)
                return string.Empty;

            // The page body is picked out with the tag-name filter, using the name "Body".
            return GetContent("Body", contentType, parser);
        }
    }
}
