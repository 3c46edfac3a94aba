using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SocketClient;
using SocketClient.Cmd.Msg;
using SocketClient.Event;
using SocketServer;
using Xunit;

namespace InfoScan.Tests
{
    public class CollectTests
    {
        private static readonly string ResultDir = AppDomain.CurrentDomain.BaseDirectory + "Result";

        private static string Config(string siteType, string url, bool login, string marker)
        {
            return "<CollectTaskConfig><SiteType>" + siteType + "</SiteType><SiteName>S</SiteName><UserName>u1</UserName><Userpwd>p1</Userpwd>" +
                "<SiteEncoding>utf-8</SiteEncoding><IsNeedLogin>" + (login ? "true" : "false") + "</IsNeedLogin><CollectParaments>" +
                "<PageUrl>" + url + "list?m=" + marker + "&amp;s=[section]&amp;p=[page]</PageUrl><Sections><string>k1</string><string>k2</string></Sections>" +
                "<PageCount>2</PageCount><LoginUrl>" + url + "login</LoginUrl></CollectParaments></CollectTaskConfig>";
        }

        /// <summary>
        /// Serves "page m s p" for list pages (only with the auth cookie once /login was posted),
        /// and an empty page for section k2 page 2.
        /// </summary>
        private static WebServer Site(List<string> posts)
        {
            return new WebServer((q, r) =>
            {
                if (q.Url.AbsolutePath == "/login")
                {
                    posts.Add(new StreamReader(q.InputStream).ReadToEnd());
                    r.AddHeader("Set-Cookie", "auth=ok; path=/");
                    return "welcome";
                }
                if (posts.Count > 0 && (q.Headers["Cookie"] ?? "") != "auth=ok")
                    return "";
                return q.QueryString["s"] == "k2" && q.QueryString["p"] == "2" ? "" : "page " + q.QueryString["m"] + " " + q.QueryString["s"] + " " + q.QueryString["p"];
            });
        }

        /// <summary>
        /// The contents of the result files of one marker, which are removed.
        /// </summary>
        private static string[] Results(string marker)
        {
            if (!Directory.Exists(ResultDir))
                return new string[0];
            var files = Directory.GetFiles(ResultDir, "*.txt").Select(f => new { Path = f, Text = File.ReadAllText(f) })
                .Where(f => f.Text.Contains(" " + marker + " ")).ToList();
            files.ForEach(f => File.Delete(f.Path));
            return files.Select(f => f.Text).OrderBy(t => t).ToArray();
        }

        [Fact]
        public void CollectWritesOneResultPerPageAndReportsProgress()
        {
            var posts = new List<string>();
            using (var site = Site(posts))
            {
                var task = new CollectTask.Collect("t1", Config("新闻", site.Url, false, "m1"));
                var progress = new List<int>();
                task.TaskProgressCallback += (s, e) => progress.Add(e.Progress);
                task.SyncTask();

                Assert.Equal(new[] { "page m1 k1 1", "page m1 k1 2", "page m1 k2 1" }, Results("m1"));
                Assert.Equal(new[] { 25, 50, 75 }, progress);
                Assert.Empty(posts);

                var last = new List<int>();
                var micro = new CollectTask.Collect("t2", SocketUtil.GetByteArray(Config("微博", site.Url, false, "m2").Replace("<PageCount>2", "<PageCount>1")));
                micro.TaskProgressCallback += (s, e) => last.Add(e.Progress);
                micro.SyncTask();
                Assert.Equal("&username=u1&password=p1", posts.Single());
                Assert.Equal(new[] { "page m2 k1 1", "page m2 k2 1" }, Results("m2"));
                Assert.Equal(100, last.Last());
            }
        }

        [Fact]
        public void TiebaAndBadXmlCollectNothing()
        {
            using (var site = Site(new List<string>()))
            {
                new CollectTask.Collect("t3", Config("贴吧", site.Url, false, "m3")).SyncTask();
                new CollectTask.Collect("t4", "<CollectTaskConfig><SiteType>").SyncTask();
                Assert.Empty(Results("m3"));
            }
        }

        [Fact]
        public void InstructionRunsAtTheAgentAndReportsProgressBack()
        {
            Server server = SocketTests.StartServer();
            try
            {
                StatusEventArgs result;
                Session boss = SocketTests.Login(server, "alice", "pa", out result);
                Session agent = SocketTests.Login(server, "bob", "pb", out result);
                var progress = new List<TaskProgress>();
                var ended = new ManualResetEvent(false);
                boss.MessageManager.ReceiveTaskProgress += (s, e) =>
                {
                    lock (progress) progress.Add(e.InMessage.Progress);
                    if (e.InMessage.Progress.Status != TaskStatus.Running) ended.Set();
                };
                using (var site = Site(new List<string>()))
                {
                    byte[] config = SocketUtil.GetByteArray(Config("论坛", site.Url, false, "m5"));
                    boss.MessageManager.SendTaskMessage(boss, agent.User.Userid, "job-1", "CollectTask.Collect, CollectTask", config);
                    Assert.True(ended.WaitOne(15000));
                }
                Assert.Equal(3, Results("m5").Length);
                Assert.Equal(new[] { 25, 50, 75, 100 }, progress.Select(p => p.Progress));
                Assert.Equal(TaskStatus.Finished, progress.Last().Status);
                Assert.All(progress, p => Assert.Equal("job-1", p.Id));

                ended.Reset();
                boss.MessageManager.SendTaskMessage(boss, agent.User.Userid, "job-2", "No.Such.Task, Nowhere", new byte[0]);
                Assert.True(ended.WaitOne(15000));
                Assert.Equal(TaskStatus.Failed, progress.Last().Status);
                Assert.Equal("job-2", progress.Last().Id);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
