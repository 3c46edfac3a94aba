using SocketClient.Cmd.Msg;
using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;

namespace SocketClient.Cmd
{
    /// <summary>
    /// 消息：包体以消息类型开头，其余交给文本、文件或任务消息；收到的消息回一个回执，回执不再回复
    /// </summary>
    public class Message : BaseCommand
    {
        protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
        {
            MessageReplyPacket packet = inPacket as MessageReplyPacket;
            session.MessageManager.OnReceiveMessage(new PacketEventArgs<MessageReplyPacket>(packet));

            ByteBuffer buf = new ByteBuffer(packet.MessageBody ?? new byte[0]);
            MessageType type = buf.Remaining >= 2 ? (MessageType)buf.GetUShort() : MessageType.Receipt;
            if (type == MessageType.Receipt)
            {
                return;
            }
            session.MessageManager.SendMessage(session, packet);

            switch (type)
            {
                case MessageType.Text:
                    buf.Get(); // TextCommand
                    TextMessage text = new TextMessage(session, packet, buf);
                    session.MessageManager.OnReceiveTextMessageCompleted(new MessageEventArgs<TextMessage>(text));
                    break;
                case MessageType.File:
                    new FileMessage(session, packet, buf);
                    break;
                case MessageType.Task:
                    new TaskMessage(session, packet, buf);
                    break;
            }
        }
    }
}
