using System;
using System.IO;
using System.Net;
using System.Text;
using InfoScan.Utils;
using Xunit;

namespace InfoScan.Tests
{
    public class HttpTests
    {
        private const string Unreachable = "http://127.0.0.1:1/";

        /// <summary>
        /// Echoes the request: method, referer, content type, cookie header, authorization and body.
        /// </summary>
        private static string Echo(HttpListenerRequest req, HttpListenerResponse resp)
        {
            if (req.Url.AbsolutePath == "/secure" && req.Headers["Authorization"] == null)
            {
                resp.StatusCode = 401;
                resp.AddHeader("WWW-Authenticate", "Basic realm=\"t\"");
                return "";
            }
            resp.AddHeader("Set-Cookie", "sid=abc; path=/");
            string body = new StreamReader(req.InputStream).ReadToEnd();
            return string.Join("|", req.HttpMethod, req.UrlReferrer, req.ContentType, req.Headers["Cookie"], req.Headers["Authorization"], body);
        }

        [Fact]
        public void GetAndPostCarryCookiesRefererContentTypeAndFillSetCookie()
        {
            using (var server = new WebServer(Echo))
            {
                var http = new HttpHelper();
                string first = http.GetHtml(server.Url + "a", "http://ref.example/");
                Assert.StartsWith("GET|http://ref.example/|application/x-www-form-urlencoded||", first);
                Assert.Equal(",sid=abc", http.SetCookie);
                Assert.Equal(server.Url + "a", http.ResponseInfo);

                string post = http.GetHtml(server.Url + "b", "http://r/", "x=1&y=2", true, "text/plain");
                Assert.Equal("POST|http://r/|text/plain|sid=abc||x=1&y=2", post);

                Assert.Equal("POST|" + server.Url + "c|application/x-www-form-urlencoded|sid=abc||z", http.GetHtml(server.Url + "c", Encoding.UTF8.GetBytes("z"), true));

                // A GET carries its data in the query string; the referer is the url it asked for.
                Assert.StartsWith("GET|" + server.Url + "d?x=1|", http.GetHtml(server.Url + "d", "x=1", false));
            }
        }

        [Fact]
        public void CredentialsAnswerTheChallenge()
        {
            using (var server = new WebServer(Echo))
            {
                var http = new HttpHelper();
                http.SetCredentials("user", "pw");
                string html = http.GetHtml(server.Url + "secure", "q=1", true);
                Assert.Contains("|Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:pw")) + "|q=1", html);
            }
        }

        [Fact]
        public void GetStreamReturnsTheBody()
        {
            using (var server = new WebServer(Echo))
            {
                var http = new HttpHelper();
                using (Stream s = http.GetStream(server.Url + "s", "p=1", true))
                {
                    Assert.EndsWith("|p=1", new StreamReader(s).ReadToEnd());
                }
                Assert.Equal(",sid=abc", http.SetCookie);
            }
        }

        [Fact]
        public void UnreachableAddressGivesEmptyOrNull()
        {
            var http = new HttpHelper();
            Assert.Equal("", http.GetHtml(Unreachable));
            Assert.Equal("", http.GetHtml(Unreachable, "a=1", true));
            Assert.Null(http.GetStream(Unreachable));
            Assert.Null(http.GetStream(Unreachable, "a=1", true));
            Assert.Equal("", Util.DownloadString(Unreachable));
        }

        [Fact]
        public void HtmlParserReadsTagsAttributesAndBodyFromAServedPage()
        {
            string page = "<html><body><div class=\"item one\">A<b>1</b></div><div class=\"other\">B</div><div class=\"item\">C</div></body></html>";
            using (var server = new WebServer((q, r) => page))
            {
                string url = server.Url + "p";
                string text = HtmlParser.GetContent(ref url, "div", ContentType.Text);
                Assert.Equal("A1" + Environment.NewLine + "B" + Environment.NewLine + "C" + Environment.NewLine, text);
                Assert.Equal(server.Url + "p", url);

                string html = HtmlParser.GetContent(server.Url, "class", "^item", ContentType.Html);
                Assert.Equal("<div class=\"item one\">A<b>1</b></div>" + Environment.NewLine + "<div class=\"item\">C</div>" + Environment.NewLine, html);

                Assert.Equal("A1BC" + Environment.NewLine, HtmlParser.GetBody(server.Url, ContentType.Text));
            }
            string bad = "not a url";
            Assert.Equal("", HtmlParser.GetContent(ref bad, "div", ContentType.Text));
            Assert.Equal("", HtmlParser.GetBody(Unreachable, ContentType.Html));
        }

        [Fact]
        public void DownloadsAndCookieValue()
        {
            using (var server = new WebServer((q, r) => "hello"))
            {
                Assert.Equal("hello", Util.DownloadString(server.Url));
                Assert.Null(Util.DownloadImage(server.Url));

                var http = new HttpHelper();
                http.CookieContainer.Add(new Uri(server.Url), new Cookie("SessionID", "v1"));
                Assert.Equal("v1", Util.GetCookieValue("sessionid", server.Url, http.CookieContainer));
                Assert.Equal("", Util.GetCookieValue("none", server.Url, http.CookieContainer));
            }
        }
    }
}
