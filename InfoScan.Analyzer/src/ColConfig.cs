using System;
using InfoScan.Utils;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 列配置
    /// </summary>
    [Serializable()]
    public class ColConfig
    {
        /// <summary>
        /// 列名
        /// </summary>
        private string _ColName;
        /// <summary>
        /// 列正则
        /// </summary>
        private string _ColRegex;
        /// <summary>
        /// 类型
        /// </summary>
        private ColType _ColType;
        /// <summary>
        /// 列名
        /// </summary>
        public string ColName
        {
            get { return _ColName; }
            set { _ColName = value; }
        } 
        /// <summary>
        /// 列正则
        /// </summary>
        public string ColRegex
        {
            // Pattern for one field; only the named group "value" of its first match is read, so a
            // pattern without that group yields an empty string.
            get { return _ColRegex; }
            set { _ColRegex = value; }
        }
        /// <summary>
        /// 列类型 1-公共字段，2-个性化字段
        /// </summary>
        public ColType ColType
        {
            // Copied unchanged onto the column built from this config.
            get { return _ColType; }
            set { _ColType = value; }
        }
    }
}
