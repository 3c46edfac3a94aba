using System;
using SocketClient.Packet.In;
using SocketClient.Event;

namespace SocketClient.Cmd.Msg
{
    public abstract class BaseMessage
    {
        #region Events
        private event EventHandler<MessageEventArgs<BaseMessage>> ProcessMessageCompleted;
        #endregion

        #region Properties
        public Session Session { get; private set; }

        public MessageReplyPacket InPacket { get; private set; }
        #endregion

        #region Protected method
        protected abstract void ParseMessageBody(ByteBuffer buf);

        protected abstract void ProcessMessage();
        #endregion

        public BaseMessage(Session session, MessageReplyPacket msgPacket, ByteBuffer buf)
        {
            Session = session;
            InPacket = msgPacket;

            // Parsing runs before processing, and both run from this constructor before any
            // subclass constructor body.
            ParseMessageBody(buf);
            ProcessMessage();
        }
    }
}
