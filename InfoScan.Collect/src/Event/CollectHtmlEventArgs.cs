using System;
using InfoScan.Entity;

namespace InfoScan.Collect.Event
{
    public class CollectHtmlEventArgs : EventArgs
    {
        public CollectHtmlEventArgs(HtmlEntity htmlEntity)
        {
            HtmlEntity = htmlEntity;
        }

        public HtmlEntity HtmlEntity { get; private set; }
    }
}
