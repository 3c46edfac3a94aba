using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;

namespace SocketClient.Cmd
{
    /// <summary>
    /// 用户：用户列表、用户信息或用户状态的应答
    /// </summary>
    public class User : BaseCommand
    {
        protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
        {
            UserReplyPacket packet = inPacket as UserReplyPacket;
            PacketEventArgs<UserReplyPacket> e = new PacketEventArgs<UserReplyPacket>(packet);
            switch (packet.UserCommand)
            {
                case UserCommand.UserList:
                    session.UserManager.OnReceiveUserListCompleted(e);
                    break;
                case UserCommand.UserInfo:
                    session.UserManager.OnReceiveUserInfoCompleted(e);
                    break;
                case UserCommand.UserStatus:
                    session.UserManager.OnReceiveUserStatusCompleted(e);
                    break;
            }
        }
    }
}
