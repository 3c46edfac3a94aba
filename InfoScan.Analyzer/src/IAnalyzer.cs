using InfoScan.Utils;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 解析器接口
    /// </summary>
    public interface IAnalyzer
    {
        /// <summary>
        /// 解析方法
        /// </summary>
        /// <param name="config"></param>
        void Analyzer(AnalyzerConfig config);
    }
}
