// Stand-in for Winista.Text.HtmlParser (not served by any registry): only the members that
// InfoScan.Utils.HtmlParser calls. The page is downloaded by the framework and parsed by HtmlAgilityPack.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Winista.Text.HtmlParser.Http;
using Winista.Text.HtmlParser.Util;

namespace Winista.Text.HtmlParser
{
    public interface INode
    {
        string ToHtml();
        string ToPlainTextString();
    }

    public interface ITag : INode
    {
        string TagName { get; }
        string GetAttribute(string name);
    }

    public interface NodeFilter
    {
        bool Accept(INode node);
    }

    internal class Node : INode
    {
        internal readonly HtmlNode Html;
        internal Node(HtmlNode html) { Html = html; }
        public string ToHtml() { return Html.OuterHtml; }
        public string ToPlainTextString() { return HtmlEntity.DeEntitize(Html.InnerText); }
    }

    internal class Tag : Node, ITag
    {
        internal Tag(HtmlNode html) : base(html) { }
        public string TagName { get { return Html.Name.ToUpperInvariant(); } }
        public string GetAttribute(string name) { return Html.GetAttributeValue(name, null); }
    }

    public class Parser
    {
        private readonly HtmlDocument document = new HtmlDocument();

        /// <summary>
        /// Downloads and parses the page at once; a failed download throws.
        /// </summary>
        public Parser(HttpProtocol protocol)
        {
            document.LoadHtml(protocol.GetContent());
            URL = protocol.URL;
        }

        /// <summary>
        /// The address the page was fetched from.
        /// </summary>
        public string URL { get; private set; }

        /// <summary>
        /// Every node of the page, in document order, that the filter accepts.
        /// </summary>
        public NodeList Parse(NodeFilter filter)
        {
            NodeList list = new NodeList();
            foreach (HtmlNode html in document.DocumentNode.Descendants())
            {
                INode node = html.NodeType == HtmlNodeType.Element ? new Tag(html) : new Node(html);
                if (filter == null || filter.Accept(node))
                    list.Add(node);
            }
            return list;
        }
    }
}

namespace Winista.Text.HtmlParser.Http
{
    public class HttpProtocol
    {
        private readonly Uri uri;

        public HttpProtocol(Uri uri)
        {
            this.uri = uri;
            URL = uri.ToString();
        }

        public string URL { get; private set; }

        /// <summary>
        /// Fetches the page, decoded with the charset the server names, else UTF-8.
        /// </summary>
        public string GetContent()
        {
            using (WebClient client = new WebClient())
            {
                byte[] data = client.DownloadData(uri);
                Encoding encoding = Encoding.UTF8;
                Match charset = Regex.Match(client.ResponseHeaders[HttpResponseHeader.ContentType] ?? "", "charset=([\\w-]+)");
                if (charset.Success)
                    encoding = Encoding.GetEncoding(charset.Groups[1].Value);
                return encoding.GetString(data);
            }
        }
    }
}

namespace Winista.Text.HtmlParser.Util
{
    public class NodeList : List<INode>
    {
    }
}

namespace Winista.Text.HtmlParser.Filters
{
    /// <summary>
    /// Built without a class, it accepts every node.
    /// </summary>
    public class NodeClassFilter : NodeFilter
    {
        public bool Accept(INode node) { return true; }
    }

    public class TagNameFilter : NodeFilter
    {
        private readonly string name;
        public TagNameFilter(string name) { this.name = name; }
        public bool Accept(INode node)
        {
            return node is ITag && string.Equals(((ITag)node).TagName, name, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class AttributeRegexFilter : NodeFilter
    {
        private readonly string attribute;
        private readonly Regex pattern;
        public AttributeRegexFilter(string attribute, string pattern)
        {
            this.attribute = attribute;
            this.pattern = new Regex(pattern);
        }
        public bool Accept(INode node)
        {
            string value = node is ITag ? ((ITag)node).GetAttribute(attribute) : null;
            return value != null && pattern.IsMatch(value);
        }
    }
}
