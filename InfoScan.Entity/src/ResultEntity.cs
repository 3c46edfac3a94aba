/*
 * Holds four independent values describing one result. Each value sits in a private field behind a
 * get/set property that stores and returns it unchanged, with no validation and no links between
 * the values.
 */
namespace InfoScan.Entity
{
    public class ResultEntity
    {
        /// <summary>
        /// Starts as null until AssemblyName is assigned, and _ResultMessage does the same until
        /// ResultMessage is assigned.
        /// </summary>
        private string _AssemblyName;
        private int _HtmlType;
        private int _ResultType;
        private string _ResultMessage;
        /// <summary>
        /// 登录实现程序集名称
        /// </summary>
        public string AssemblyName
        {
            get { return _AssemblyName; }
            set { _AssemblyName = value; }
        }
        /// <summary>
        /// 网页类型
        /// </summary>
        public int HtmlType
        {
            get { return _HtmlType; }
            set { _HtmlType = value; }
        }
        /// <summary>
        /// 信息类型
        /// </summary>
        public int ResultType
        {
            get { return _ResultType; }
            set { _ResultType = value; }
        }
        /// <summary>
        /// 返回的信息
        /// </summary>
        public string ResultMessage
        {
            get { return _ResultMessage; }
            set { _ResultMessage = value; }
        }
    }
}
