/*
 * Holds the patterns that HtmlAnalyzer.Analyzer reads: one cuts the result block out of a page,
 * one splits that block into items, and the rest are per-column rules.
 */
using System;
using System.Collections.Generic;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 配置类
    /// </summary>
    [Serializable()]
    public class AnalyzerConfig
    {

        private string _ResultRegex;
        private string _ThreadRegex;
        /// <summary>
        /// Nothing here creates this list, so it stays null unless a caller sets it.
        /// </summary>
        private List<ColConfig> _ColList;

        public string ResultRegex
        {
            get { return _ResultRegex; }
            set { _ResultRegex = value; }
        }
        public string ThreadRegex
        {
            get { return _ThreadRegex; }
            set { _ThreadRegex = value; }
        }
       
        public List<ColConfig> ColList
        {
            get { return _ColList; }
            set { _ColList = value; }
        }

    }
}
