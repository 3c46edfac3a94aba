/*
 * Defines a name/value/type column record and an abstract analyzer base whose constructor stores
 * site identity and a message and starts empty result and page lists, leaving each subclass to
 * implement the config-driven analysis.
 */
using InfoScan.Utils;
using System.Collections.Generic;

namespace InfoScan.Analyzer
{
    public class Col
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public ColType ColType { get; set; }
    }

    public abstract class BaseAnalyzer : IAnalyzer
    {


        public abstract void Analyzer(AnalyzerConfig config);

        public BaseAnalyzer(string siteType, string siteName, string msg)
        {
            this.SiteType = siteType;
            this.SiteName = siteName;
            this.Message = msg;
            // Both lists start empty, so subclasses can add to them without null checks; Url and
            // HtmlType keep their defaults until set.
            this.ResultList = new List<object>();
            this.PageList = new List<Page>();
        }

        public HtmlType HtmlType { get; set; }
        public string SiteType { get; set; }
        public string SiteName { get; set; }
        public string Url { get; set; }
        public string Message { get; set; }
        public List<object> ResultList { get; set; }
        public List<Page> PageList { get; set; }

    }
}
