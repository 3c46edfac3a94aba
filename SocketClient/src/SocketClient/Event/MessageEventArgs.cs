using System;

namespace SocketClient.Event
{
    /// <summary>
    /// 消息事件参数
    /// </summary>
    public class MessageEventArgs<T> : EventArgs
    {
        public MessageEventArgs(T message)
        {
            InMessage = message;
        }

        public T InMessage { get; private set; }
    }
}
