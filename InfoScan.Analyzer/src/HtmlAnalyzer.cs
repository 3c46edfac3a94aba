/*
 * Turns the inherited Message HTML into Page records. Analyzer compiles the result and thread
 * patterns and takes the first result match as the listing block. It passes each thread match to
 * ParseMessage, which builds one column per ColConfig from the group named value and then adds a
 * Message column. Analyzer then appends the source columns and adds the page to the inherited
 * PageList. Failures surface as AnalyzerException, whose ExceptionType marks the failing stage.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using InfoScan.Utils;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 网页解析器
    /// </summary>
    public class HtmlAnalyzer:BaseAnalyzer
    {
        /// <summary>
        /// 解析方法标志，如果true表示就按节点模式解析，false表示按列表解析
        /// </summary>
        private bool _Method;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="siteType"></param>
        /// <param name="siteName"></param>
        /// <param name="html"></param>
        public HtmlAnalyzer(string siteType, string siteName, string html)
            : base(siteType, siteName, html)
        {
            this.Method = true;
        }
        /// <summary>
        /// 解析方法
        /// </summary>
        public bool Method
        {
            get {return _Method; }
            set { _Method = value; }
        }
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <param name="config"></param>
        public override void Analyzer(AnalyzerConfig config)
        {
            Regex resultRegex = null;
            Regex threadRegex = null;
            try
            {
                resultRegex = new Regex(config.ResultRegex);
                threadRegex = new Regex(config.ThreadRegex);
            }
            catch (System.Exception e)
            {
                // A bad or null pattern is reported as SetParam before any page is built, so
                // PageList is left as it was.
                throw new AnalyzerException { ExceptionType = ExceptionType.SetParam, InnerException = e };
            }
           
            // Match.Value is empty when nothing matches, so an unmatched result pattern leaves
            // empty text for the thread pattern rather than raising an error.
            string resultText = resultRegex.Match(this.Message).Value;
            foreach (Match m in threadRegex.Matches(resultText))
            {
                //对每个列
                Page Page = ParseMessage(m.Value, config.ColList);

                //追加SoruceType列
                Col ColSourceType = new Col();
                // These columns come after ParseMessage's Message column, so each page's columns
                // run: configured columns, Message, SoruceType, SoruceName.
                ColSourceType.Name = "SoruceType";
                ColSourceType.Value = this.SiteType;
                ColSourceType.ColType = ColType.Public;
                Page.ColList.Add(ColSourceType);

                //追加SoruceName列
                Col ColSourceName = new Col();
                ColSourceName.Name = "SoruceName";
                ColSourceName.Value = this.SiteName;
                ColSourceName.ColType = ColType.Public;
                Page.ColList.Add(ColSourceName);

                // This method only appends to PageList and never clears it.
                this.PageList.Add(Page);
            }
        }
        /// <summary>
        /// 用正则解析Message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="colList"></param>
        /// <returns></returns>
        public Page ParseMessage(string message, List<ColConfig> colList)
        {
            Page Page = new Page();
            try
            {
                //列表
                Regex colRegex = null;
                foreach (ColConfig c in colList)
                {
                    // Column patterns are compiled per item, so a bad column pattern fails here as
                    // DocumentJson, not SetParam.
                    colRegex = new Regex(c.ColRegex);
                    // A non-matching pattern, or one without a group named value, gives an empty
                    // string, so the column is kept with empty text.
                    string ColValue = colRegex.Match(message).Groups["value"].Value;
                    switch (c.ColName)
                    {
                        case "Date":
                            // Dates are stored as fourteen sortable digits, year first.
                            ColValue = Util.GetDatetime(ColValue).ToString("yyyyMMddHHmmss");
                            break;
                        case "Author":
                            // Keeps only the first run of non-whitespace after filtering; for
                            // example, filtered text " ab cd" gives "ab".
                            ColValue = new Regex("[^\\s\t\r\n]+").Match(Util.HtmlFilter(ColValue)).Value;
                            break;
                        default:
                            ColValue = Util.HtmlFilter(ColValue);
                            break;
                    }
                    Col Col = new Col();
                    Col.Name = c.ColName;
                    Col.Value = ColValue;
                    Col.ColType = c.ColType;
                    Page.ColList.Add(Col);
                }

                //追加Message列
                Col ColMessage = new Col();
                ColMessage.Name = "Message";
                ColMessage.Value = Util.HtmlFilter(message);
                ColMessage.ColType = ColType.Public;
                Page.ColList.Add(ColMessage);
            }
            catch (System.Exception e)
            {
                // A field that fails is reported, not returned as a page with columns missing.
                throw new AnalyzerException { ExceptionType = ExceptionType.DocumentJson, InnerException = e };
            }
            return Page;
        }
    }
}
