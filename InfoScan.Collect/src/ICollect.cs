using System;
using InfoScan.Collect.Event;

namespace InfoScan.Collect
{
    /// <summary>
    /// 采集接口
    /// </summary>
    public interface ICollect
    {
        /// <summary>
        /// 采集到一个页面
        /// </summary>
        event EventHandler<CollectHtmlEventArgs> CollectHtmlSuccessed;

        /// <summary>
        /// 开始采集
        /// </summary>
        void StartCollect(CollectParaments paraments);
    }
}
