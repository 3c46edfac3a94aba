using System;
using System.Text;
using InfoScan.Collect.Event;
using InfoScan.Entity;
using InfoScan.Utils;

namespace InfoScan.Collect
{
    /// <summary>
    /// 采集基类：按版块和页码取页面
    /// </summary>
    public class BaseClient : ICollect
    {
        public BaseClient(BaseUser user)
        {
            User = user;
        }

        public BaseUser User { get; private set; }

        public event EventHandler<CollectHtmlEventArgs> CollectHtmlSuccessed;

        protected void OnCollectHtmlSuccessed(CollectHtmlEventArgs e)
        {
            if (CollectHtmlSuccessed != null)
                CollectHtmlSuccessed(this, e);
        }

        /// <summary>
        /// 需要登录时先把帐号提交到登录地址，Cookie带到后面的页面；空页面不交出去
        /// </summary>
        public void StartCollect(CollectParaments paraments)
        {
            HttpHelper http = new HttpHelper();
            if (!string.IsNullOrEmpty(User.SiteEncoding))
            {
                http.Encoding = Encoding.GetEncoding(User.SiteEncoding);
            }
            if (User.IsNeedLogin)
            {
                http.GetHtml(paraments.LoginUrl, Util.GetPostData("username", User.UserName) + Util.GetPostData("password", User.Password), true);
            }

            int sectionTotal = paraments.Sections.Count;
            for (int section = 1; section <= sectionTotal; section++)
            {
                string keyword = paraments.Sections[section - 1];
                for (int page = 1; page <= paraments.PageCount; page++)
                {
                    string url = Util.ReplaceConfig(paraments.PageUrl, User.UserName, "", page.ToString(), keyword);
                    string content = http.GetHtml(url);
                    if (string.IsNullOrEmpty(content))
                    {
                        continue;
                    }
                    HtmlEntity html = new HtmlEntity();
                    html.SiteType = User.SiteType;
                    html.SiteName = User.SiteName;
                    html.KeyWord = keyword;
                    html.Url = url;
                    html.Content = content;
                    html.HtmlType = (int)HtmlType.Page;
                    html.SectionIndex = section;
                    html.SectionTotal = sectionTotal;
                    html.CurrentProgress = page;
                    html.TotalProgress = paraments.PageCount;
                    OnCollectHtmlSuccessed(new CollectHtmlEventArgs(html));
                }
            }
        }
    }
}
