using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using InfoScan.Utils;
using Xunit;

namespace InfoScan.Tests
{
    [Serializable]
    public class Sample
    {
        public string Name { get; set; }
        public int Count { get; set; }
        public List<string> Tags { get; set; }
    }

    public class Target
    {
        public string Name { get; set; }
        public long Count { get; set; }
    }

    public class UtilTests
    {
        [Fact]
        public void HtmlFilterReplaceAndDecode()
        {
            Assert.Equal("a  b \r\nc &", Util.HtmlFilter("<script>x()</script>a<style>p{}</style> <i>b</i><p>c &amp;"));
            Assert.Equal("", Util.HtmlFilter(null));
            Assert.Equal("<a href=\"x\">&</a> ", Util.HtmlReplace("&lt;a href=&quot;x&quot;&gt;&amp;&lt;/a&gt;&nbsp;"));
            Assert.Equal("中文x", Util.HtmlDecode("\\u4e2d\\u6587x"));
            Assert.Equal("a中u", Util.HtmlDecode("a\\u4e2du"));
        }

        [Fact]
        public void GetDatetimeReadsAbsoluteAndRelativeDates()
        {
            Assert.Equal(new DateTime(2012, 3, 4, 5, 6, 7), Util.GetDatetime("2012-03-04 05:06:07"));
            DateTime now = DateTime.Now;
            Assert.InRange(Util.GetDatetime("30秒前"), now.AddSeconds(-35), now.AddSeconds(-25));
            Assert.InRange(Util.GetDatetime("5 分钟前"), now.AddMinutes(-6), now.AddMinutes(-4));
            Assert.InRange(Util.GetDatetime("3小时前"), now.AddHours(-3.1), now.AddHours(-2.9));
            Assert.Equal(now.Date.AddHours(12).AddMinutes(30), Util.GetDatetime("今天 12:30"));
            Assert.Equal(now.Date.AddDays(-1).AddHours(8), Util.GetDatetime("昨天 08:00"));
            Assert.Equal(now.Date.AddDays(-2).AddHours(9), Util.GetDatetime("前天 09:00"));
            Assert.Equal(new DateTime(2000, 10, 10), Util.GetDatetime("no date"));
        }

        [Fact]
        public void ReplaceConfigFillsPlaceholders()
        {
            string url = Util.ReplaceConfig("http://h/[username]/[userid]?p=[page]&s=[section]&d=[date]&t=[time10]", "bob", "7", "3", "kw");
            Assert.Equal("http://h/bob/7?p=3&s=kw&d=" + DateTime.Now.ToString("yyyyMMdd") + "&t=" + Util.GetTime().Substring(0, 10), url);
            Assert.Equal("p={0}&d=" + DateTime.Now.ToString("yyyy-MM-dd"), Util.ReplaceConfig("p=[page]&d=[-date-]"));
            Assert.Equal("&user=bob", Util.GetPostData("user", "bob"));
        }

        [Fact]
        public void SerializeRoundTrips()
        {
            var sample = new Sample { Name = "n", Count = 3, Tags = new List<string> { "a" } };
            Sample back = Util.Desrialize<Sample>(null, Util.Serialize(sample));
            Assert.Equal("n", back.Name);
            Assert.Equal("a", back.Tags[0]);
            Assert.Throws<Exception>(() => Util.Desrialize<Sample>(null, "!!"));

            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Util.SerilizeAnObject(sample, path);
            var xml = (Sample)Util.DeserilizeAnObject(typeof(Sample), path);
            Assert.Equal(3, xml.Count);
            // A failed save throws and leaves the saved file as it was.
            Assert.ThrowsAny<Exception>(() => Util.SerilizeAnObject(new Dictionary<string, int>(), path));
            Assert.Equal(3, ((Sample)Util.DeserilizeAnObject(typeof(Sample), path)).Count);
            File.Delete(path);
            Assert.Null(Util.DeserilizeAnObject(typeof(Sample), path));
        }

        [Fact]
        public void HexAndConvertHelpers()
        {
            Assert.Equal("00FF10", Util.ByteToHex(new byte[] { 0, 255, 16 }));
            Assert.Equal(new byte[] { 0, 255, 16 }, Util.HexToByte("00 ff10"));
            Assert.Equal(12, Util.ConvertInt("12"));
            Assert.Equal(0, Util.ConvertInt("x"));
            Assert.Equal(1.5, Util.ConvertDouble("1.5"));
            Assert.Equal(2.5f, Util.ConvertFloat("2.5"));
            Assert.Equal(0L, Util.ConvertLong(""));
            Assert.Equal(0, Util.IntConvert(null));
        }

        [Fact]
        public void APHashReadsEveryCharacter()
        {
            Assert.NotEqual(HashCode.APHash("abcd"), HashCode.APHash("abce"));
        }

        [Fact]
        public void HomeUrls()
        {
            Assert.Equal("http://a.b", Util.GetHomeUrl("http://a.b/c/d"));
            Assert.Equal("http://a.b", Util.GetHomeUrl("http://a.b"));
            Assert.Equal("http://a.b/", Util.GetHomeUrlByRegex("http://a.b/c/d"));
            Assert.Equal("", Util.GetHomeUrlByRegex(null));
        }

        [Fact]
        public void ImagesUnderSystemDrawing()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var bmp = new Bitmap(40, 20))
                bmp.Save(path, ImageFormat.Png);
            try
            {
                byte[] file = Util.ImageToByte(path);
                Image img = Util.StreamToImage(new MemoryStream(file));
                Assert.Equal(40, img.Width);
                byte[] png = Util.ImageToByte(img, ImageFormat.Png);
                Assert.Equal("IEND", System.Text.Encoding.ASCII.GetString(png, png.Length - 8, 4));
                Assert.Equal(40, img.Width);
                Image cut = Util.CutImage(path, 10, 10, "W");
                Assert.Equal(new Size(10, 5), cut.Size);
                Assert.Null(Util.StreamToImage(new MemoryStream(new byte[] { 1, 2 })));
                Assert.Null(Util.ImageToByte(path + ".none"));
                using (var server = new WebServer((q, r) => { r.ContentType = "image/png"; r.ContentLength64 = file.Length; r.OutputStream.Write(file, 0, file.Length); return ""; }))
                    Assert.Equal(20, Util.DownloadImage(server.Url).Height);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void InitRegexSetsEveryTemplate()
        {
            RegexUtil.InitRegex();
            var templates = typeof(RegexUtil).Assembly.GetTypes()
                .Where(t => t.Name.EndsWith("Regex") || t == typeof(GeneralUtil))
                .Select(t => t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(Regex)).ToList())
                .Where(fields => fields.Count > 0).ToList();
            Assert.True(templates.Count >= 26);
            var unset = templates.Where(fields => fields.All(f => f.GetValue(null) == null)).Select(fields => fields[0].DeclaringType.Name);
            Assert.Empty(unset);
            Assert.All(typeof(GeneralUtil).GetFields(), f => Assert.NotNull(f.GetValue(null)));

            Match m = SinaRegex.messageRegex.Match("<div class=\"r-info\"><p class=\"content\">hi there</p></div>");
            Assert.Equal("hi there", m.Groups["message"].Value);
            Assert.Equal("2012-03-04", GeneralUtil.dateRegex.Match(" 2012-03-04").Value);
            Assert.Equal("bob", GeneralUtil.authorRegex.Match("作者：bob").Groups["author"].Value);

            // The thread patterns cut a page into one match per entry.
            string listboxes = "<div class=\"listbox\" id=\"1\">a</div>\n<div class=\"listbox\" id=\"2\">b</div>";
            Assert.Equal(2, TianyaRegex.threadRegex.Matches(listboxes).Count);
            Assert.Equal(2, WangyiRegex.threadRegex.Matches(listboxes).Count);
            Assert.Equal(3, SogouRegex.threadRegex.Matches("<div class=\"rb\">a<div class=\"rb\">b<div class=\"rb\">c<!-- z -->").Count);
            Assert.Equal(new[] { "<tr>a</tr>", "<tr>b</tr>" }, XinhuaRegex.threadRegex.Matches("<tr>a</tr> <tr>b</tr> <tr>c</tr>").Cast<Match>().Select(x => x.Value));
            Match reply = SohuMicroRegex.replyRegex.Match("<div id=\"rp_1\">one<div id=\"rp_2\">two<p class=\"page\">");
            Assert.Equal("1:one", reply.Groups["docid"].Value + ":" + reply.Groups["value"].Value);
        }

        [Fact]
        public void EnumDescriptionsAndListItems()
        {
            Assert.Equal("用户", EnumHelper.GetEnumDescription(KeyType.User));
            Assert.Equal("Html", EnumHelper.GetEnumDescription(ContentType.Html));
            Assert.Equal("搜索词", EnumHelper.GetEnumDescription(typeof(KeyType), "Search"));
            Assert.Equal("missing", EnumHelper.GetEnumDescription(typeof(KeyType), "missing"));
            Assert.Equal("", EnumHelper.GetEnumDescription(typeof(KeyType), null));
            var items = EnumHelper.ConvertEnumToListItems(typeof(HtmlStatus));
            Assert.Equal(new[] { "正常:0", "超时:1" }, items.Select(i => i.Text + ":" + i.Value));
            Assert.Null(EnumHelper.ConvertEnumToListItems(typeof(string)));
        }

        [Fact]
        public void TypeConverterCopiesAssignablePropertiesByName()
        {
            var list = TypeConverter.ConvertAll<Sample, Target>(new List<Sample> { new Sample { Name = "a", Count = 2 }, null });
            Assert.Equal("a", list[0].Name);
            Assert.Equal(0L, list[0].Count);
            Assert.Null(list[1]);
            Assert.Null(TypeConverter.ConvertAll<Sample, Target>(null));
        }

        [Fact]
        public void SettingsFilesRoundTrip()
        {
            string ruleFile = AppDomain.CurrentDomain.BaseDirectory + "RuleSetting.xml";
            File.Delete(ruleFile);
            File.Delete(SysConfig.sysSettingPath);
            try
            {
                Assert.Null(SysConfig.GetSysSetting());
                SysConfig.SetSysSetting(new SysSetting { RetryCount = 2, ThreadCount = 4, IntervalTime = 100 });
                Assert.Equal(4, SysConfig.GetSysSetting().ThreadCount);

                var rules = new RuleSettings();
                Assert.Empty(rules);
                rules.Add(new RuleSetting { Word = "w", ContainWords = new List<string> { "c" }, DateMode = 2 });
                rules.SaveRuleSettings();
                var loaded = new RuleSettings();
                Assert.Equal("c", loaded.Single().ContainWords[0]);
                Assert.Equal(2, loaded[0].DateMode);
            }
            finally
            {
                File.Delete(ruleFile);
                File.Delete(SysConfig.sysSettingPath);
            }
        }
    }
}
