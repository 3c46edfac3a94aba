using SocketClient.Filter;
using SocketClient.Packet;
using SocketClient.Packet.In;

namespace SocketClient.Cmd
{
    /// <summary>
    /// 命令基类：Session按命令名加载 SocketClient.Cmd.&lt;Command&gt;
    /// </summary>
    public abstract class BaseCommand
    {
        public void ExecuteCommand(Session session, Request request)
        {
            BasicInPacket inPacket = CreatePacket(request, session.User);
            // 解密、解包失败的包和重发的包不处理
            if (inPacket == null || inPacket.PacketState != PacketState.Normal || session.CheckReceived(inPacket, true))
            {
                return;
            }
            // 收到应答，去掉重发队列里的请求
            session.ResendTrigger.Remove(inPacket);
            ProcessPacketArrived(session, inPacket);
        }

        /// <summary>
        /// 按请求的命令生成收到的包
        /// </summary>
        public static BasicInPacket CreatePacket(Request request, SocketClient.User user)
        {
            switch (request.Command)
            {
                case Command.LoginTouch:
                    return new LoginTouchReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.LoginRequestToken:
                    return new LoginRequestTokenReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.LoginVerifyUser:
                    return new LoginVerifyUserReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.LoginVerifyToken:
                    return new LoginVerifyTokenReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.LoginRequestSessionKey:
                    return new LoginRequestSessionReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.User:
                    return new UserReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                case Command.Message:
                    return new MessageReplyPacket(request.Sender, request.Receiver, request.Sequence, request.Body, user);
                default:
                    return null;
            }
        }

        protected abstract void ProcessPacketArrived(Session session, BasicInPacket inPacket);
    }
}
