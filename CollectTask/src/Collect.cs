/*
 * Runs one collection job for a site. SyncTask turns the XML parameter text into a
 * CollectTaskConfig. StartCollect asks CreateCollect for a collector that matches the site type,
 * subscribes to its page event and starts it. Each collected page is saved to its own text file
 * under a Result folder in the application base directory, and a percentage is reported through
 * the base task's progress callback.
 */
using InfoScan.Analyzer;
using InfoScan.Collect;
using InfoScan.Collect.Event;
using InfoScan.Entity;
using System;
using System.IO;
using System.Xml.Serialization;

namespace CollectTask
{
    public class Collect : SocketTask.BasicTask
    {
        /// <summary>
        /// Set once per instance. SaveResult creates this folder on the first write if it does not
        /// exist.
        /// </summary>
        string dir = System.AppDomain.CurrentDomain.BaseDirectory + "Result";
        public Collect(string taskId, string paramentsData)
            : base(taskId, paramentsData)
        { 
        }

        public Collect(string taskId, byte[] paramentsBytes)
            : base(taskId, paramentsBytes)
        {
        }

        public override void SyncTask()
        {
            // If the result is not a CollectTaskConfig, the as-cast gives null. The task then ends
            // without collecting anything or reporting progress.
            var obj = UtilsHelper.XmlHelper.Deserilize(typeof(CollectTaskConfig), base.ParamentsData) as CollectTaskConfig;
            if (obj != null)
            {
                this.StartCollect(obj);
            }
        }

        #region 数据采集
        private void StartCollect(CollectTaskConfig config)
        {
            // A null client means nothing is collected and no error is raised. This happens for
            // the site type 贴吧 and for any unmatched type.
            ICollect collectClient = this.CreateCollect(config.SiteType, config.SiteName, config.UserName, config.Userpwd, config.SiteEncoding, config.LoginNamespace, config.IsNeedLogin);
            if (collectClient != null)
            {
                // The handler is attached before StartCollect, so pages raised while collection
                // starts are still saved.
                collectClient.CollectHtmlSuccessed += this.CollectClient_CollectHtmlSuccessed;
                collectClient.StartCollect(config.CollectParaments);
            }
        }
        void CollectClient_CollectHtmlSuccessed(object sender, CollectHtmlEventArgs e)
        { 
            // A fresh GUID names each page's file, so pages never overwrite one another, even
            // across runs.
            SaveResult(Guid.NewGuid() + ".txt", e.HtmlEntity.Content);
            // Progress counts the finished sections plus the fraction of the current one, e.g. 5/10
            // pages in section 2 of 4 gives (1 + 0.5) / 4 = 0.375, reported as 38. A zero
            // TotalProgress or SectionTotal yields NaN or infinity, not an exception.
            double progress = (e.HtmlEntity.SectionIndex - 1 + (double)e.HtmlEntity.CurrentProgress / e.HtmlEntity.TotalProgress) / e.HtmlEntity.SectionTotal;
            // Math.Round uses round-half-to-even by default. A progress of 0.375 gives 37.5, which
            // rounds to 38, but 0.365 gives 36.5, which rounds to 36.
            int percent = (int)Math.Round(progress * 100);
            this.OnTaskProgressCallback(new SocketTask.Event.TaskProgressEventArgs(this.TaskId, percent));
        }
        /// <summary>
        /// 保存采集结果
        /// </summary>
        private void SaveResult(string fileId, string content)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The path is joined by hand with a backslash, so it assumes Windows-style separators.
            string filename = string.Format("{0}\\{1}", dir, fileId); 
            // Any existing file of the same name is overwritten. The text is written as UTF-8.
            File.WriteAllText(filename, content);
        }

        #endregion

        /// <summary>
        /// 创建采集对象
        /// </summary>
        private BaseClient CreateCollect(string sitetype, string sitename, string username, string userpwd, string siteencoding, string loginNamespace, bool isNeedLogin)
        {
            BaseClient collectClient = null;
            try
            { 
                var assembly = System.Reflection.Assembly.Load("InfoScan.Collect");
             
                // The login flag from the config is passed through here. Only the 微博 case
                // overrides it afterwards.
                BaseUser user = new BaseUser(sitetype, sitename, username, userpwd, siteencoding, loginNamespace,isNeedLogin);
                // Matching is exact and case-sensitive. A null or unlisted site type matches no
                // case and leaves the client null.
                switch (sitetype)
                {
                    case "微博":
                        user.IsNeedLogin = true;
                        collectClient = new MicroClient(user);
                        break;
                    case "论坛":
                        collectClient = new BbsClient(user);
                        break;
                    case "博客":
                        collectClient = new BlogClient(user);
                        break;
                    case "新闻":
                        collectClient = new NewsClient(user);
                        break;
                    // This type is recognised but builds no client, so it ends up the same as an
                    // unknown type.
                    case "贴吧":
                        break;
                    case "搜索":
                        collectClient = new SearchClient(user);
                        break;
                    case "视频":
                        collectClient = new VideoClient(user);
                        break;
                }
            }
            catch {
                // A collector that cannot be made fails the task instead of ending it silently.
                throw;
            }
            return collectClient;
        }
    }

    /// <summary>
    /// Holds the task parameters read from the XML text. Each public property only wraps its
    /// private field, with no checks or defaults, so a missing element leaves that value null or
    /// false.
    /// </summary>
    [Serializable()]
    public class CollectTaskConfig
    {
        private string siteType;

        public string SiteType
        {
            get { return siteType; }
            set { siteType = value; }
        }
        private string siteName;

        public string SiteName
        {
            get { return siteName; }
            set { siteName = value; }
        }
        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        private string userpwd;

        public string Userpwd
        {
            get { return userpwd; }
            set { userpwd = value; }
        }
        private string siteEncoding;

        public string SiteEncoding
        {
            get { return siteEncoding; }
            set { siteEncoding = value; }
        }
        private string loginNamespace;

        public string LoginNamespace
        {
            get { return loginNamespace; }
            set { loginNamespace = value; }
        }
        private bool isNeedLogin;

        public bool IsNeedLogin
        {
            get { return isNeedLogin; }
            set { isNeedLogin = value; }
        }

        /// <summary>
        /// Handed unchanged to the collector's StartCollect.
        /// </summary>
        private CollectParaments collectParaments;

        public CollectParaments CollectParaments
        {
            get { return collectParaments; }
            set { collectParaments = value; }
        }

        private AnalyzerConfig analyzerConfig;

        public AnalyzerConfig AnalyzerConfig
        {
            get { return analyzerConfig; }
            set { analyzerConfig = value; }
        }
    }
}
