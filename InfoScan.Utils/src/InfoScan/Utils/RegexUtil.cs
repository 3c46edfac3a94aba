/*
 * Runs every site-specific InitProperty and then GeneralUtil's in one pass. This assigns the
 * shared static patterns before any parsing reads them.
 */
namespace InfoScan.Utils
{
    public class RegexUtil
    {
        /// <summary>
        /// Each call builds new Regex objects and overwrites the previous ones. If any step throws,
        /// the calls after it do not run, and those classes keep their old or null patterns.
        /// </summary>
        public static void InitRegex()
        {
            #region 抓站正则表达式初始化
            SohuMicroRegex.InitProperty();
            WangyiMicroRegex.InitProperty();
            BaiduNewsRegex.InitProperty();
            BaiduTiebaRegex.InitProperty();
            BaiduWebRegex.InitProperty();
            BaiduBbsRegex.InitProperty();
            GoogleRegex.InitProperty();
            GoogleSearchRegex.InitProperty();
            DiscuzBbsRegex.InitProperty();
            PhpwindBbsRegex.InitProperty();
            WangyiBlogRegex.InitProperty();
            WangyiNewsRegex.InitProperty();
            WangyiRegex.InitProperty();
            BingRegex.InitProperty();
            HuashengRegex.InitProperty();
            JikeRegex.InitProperty();
            KaidiRegex.InitProperty();
            PeopleRegex.InitProperty();
            SinaRegex.InitProperty();
            SogouRegex.InitProperty();
            SosoNewsRegex.InitProperty();
            SosoWebRegex.InitProperty();
            TianyaRegex.InitProperty();
            XinhuaRegex.InitProperty();
            YahooRegex.InitProperty();
            YoudaoRegex.InitProperty();
            GeneralUtil.InitProperty();
            #endregion
        }
    }
}
