using System;

namespace SocketClient.Event
{
    /// <summary>
    /// 包事件参数
    /// </summary>
    public class PacketEventArgs<T> : EventArgs
    {
        public PacketEventArgs(T packet)
        {
            Packet = packet;
        }

        public T Packet { get; private set; }
    }
}
