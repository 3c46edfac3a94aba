/*
 * Holds one parsed item as an ordered list of named columns; the constructor creates the list, so
 * callers can add columns straight away.
 */
using System.Collections.Generic;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 列表实体类
    /// </summary>
    public class Page
    {
        /// <summary>
        /// 列列表
        /// </summary>
        private List<Col> _ColList;

        public Page()
        {
            this.ColList = new List<Col>();
        }
        /// <summary>
        /// 列列表
        /// </summary>
        public List<Col> ColList
        {
            get { return _ColList; }
            set { _ColList = value; }
        }
    }
}
