using System.Collections.Generic;
using System.Linq;
using InfoScan.Analyzer;
using InfoScan.Utils;
using Xunit;

namespace InfoScan.Tests
{
    public class AnalyzerTests
    {
        private const string ResultPage =
            "<html><div class=\"list\">" +
            "<li><a href=\"/1\">First <b>post</b></a><span class=\"au\">  alice (admin)</span><i>2012-03-04 05:06:07</i></li>" +
            "<li><a href=\"/2\">Second</a><span class=\"au\">bob</span><i>2013-01-02 03:04:05</i></li>" +
            "</div><li>outside</li></html>";

        private static AnalyzerConfig Config(params ColConfig[] cols)
        {
            return new AnalyzerConfig
            {
                ResultRegex = "<div class=\"list\">[\\s\\S]+?</div>",
                ThreadRegex = "<li>[\\s\\S]+?</li>",
                ColList = cols.ToList()
            };
        }

        private static ColConfig Col(string name, string regex)
        {
            return new ColConfig { ColName = name, ColRegex = regex, ColType = ColType.String };
        }

        [Fact]
        public void ResultPageBecomesOnePagePerEntryWithFieldsThenPublicColumns()
        {
            var analyzer = new HtmlAnalyzer("论坛", "TestSite", ResultPage);
            analyzer.Analyzer(Config(
                Col("Subject", "<a[^>]*>(?<value>[\\s\\S]+?)</a>"),
                Col("Author", "<span class=\"au\">(?<value>[\\s\\S]+?)</span>"),
                Col("Date", "<i>(?<value>[\\s\\S]+?)</i>")));

            Assert.Equal(2, analyzer.PageList.Count);
            List<Col> cols = analyzer.PageList[0].ColList;
            Assert.Equal(new[] { "Subject", "Author", "Date", "Message", "SoruceType", "SoruceName" }, cols.Select(c => c.Name));
            Assert.Equal("First  post", cols[0].Value);
            Assert.Equal("alice", cols[1].Value);
            Assert.Equal("20120304050607", cols[2].Value);
            Assert.Contains("alice (admin)", cols[3].Value);
            Assert.Equal("论坛", cols[4].Value);
            Assert.Equal("TestSite", cols[5].Value);
            Assert.All(cols.Skip(3), c => Assert.Equal(ColType.Public, c.ColType));
            Assert.Equal("bob", analyzer.PageList[1].ColList[1].Value);
        }

        [Fact]
        public void FieldPatternThatDoesNotMatchGivesEmptyValue()
        {
            var analyzer = new HtmlAnalyzer("新闻", "S", ResultPage);
            analyzer.Analyzer(Config(Col("Subject", "<h9>(?<value>.+)</h9>")));

            Assert.All(analyzer.PageList, p => Assert.Equal("", p.ColList[0].Value));
        }
    }
}
