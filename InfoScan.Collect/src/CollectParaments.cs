using System;
using System.Collections.Generic;

namespace InfoScan.Collect
{
    /// <summary>
    /// 采集参数：页面地址模板（[section]、[page]、[username]、[userid]和日期占位符），
    /// 版块（关键词、版块或用户），每个版块的页数，需要登录的站点的登录地址
    /// </summary>
    [Serializable()]
    public class CollectParaments
    {
        public string PageUrl { get; set; }

        public List<string> Sections { get; set; }

        public int PageCount { get; set; }

        public string LoginUrl { get; set; }
    }
}
