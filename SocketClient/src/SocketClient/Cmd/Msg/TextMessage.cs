using System;
using System.Text;
using SocketClient.Packet.In;
using SocketClient.Event;

namespace SocketClient.Cmd.Msg
{
    public class TextMessage : BaseMessage
    {
        public TextMessage(Session session, MessageReplyPacket inPacket, ByteBuffer buf)
            : base(session, inPacket, buf)
        {
        }

        public string Msg { get; private set; }

        protected override void ParseMessageBody(ByteBuffer buf)
        {
            // Length-prefixed text; the parsed message is written straight to the console.
            int imLength = buf.GetInt(); // 内部包长度
            Msg = SocketUtil.GetString(buf.GetByteArray(imLength));
        }

        protected override void ProcessMessage()
        {
            Console.WriteLine(Msg);
        }
    }
}
