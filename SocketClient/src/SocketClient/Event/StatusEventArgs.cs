using System;

namespace SocketClient.Event
{
    /// <summary>
    /// Carries a result code and a message for status notifications.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(int ret, string msg)
        {
            Ret = ret;
            Msg = msg;
        }

        public int Ret { get; private set; }
        public string Msg { get; private set; }
    }
}
