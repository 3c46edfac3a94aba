using System;
using InfoScan.Utils;

namespace InfoScan.Analyzer
{
    /// <summary>
    /// 异常类
    /// </summary>
    public class AnalyzerException :Exception
    {
        /// <summary>
        /// 异常类别
        /// </summary>
        private ExceptionType _ExceptionType;
        /// <summary>
        /// 异常信息
        /// </summary>
        private Exception _InnerException;
        /// <summary>
        /// 异常类别
        /// </summary>
        public ExceptionType ExceptionType
        {
            // Category of the failure, kept apart from the message text.
            get { return _ExceptionType; }
            set { _ExceptionType = value; }
        }
        /// <summary>
        /// 异常信息
        /// </summary>
        public new Exception InnerException
        {
            // Hides the base InnerException with a settable property; code reading it through an
            // Exception reference sees the base value instead.
            get { return _InnerException; }
            set { _InnerException = value; }
        }
    }
}
