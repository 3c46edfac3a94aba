using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;

namespace SocketClient.Cmd
{
    public class LoginRequestSessionKey : BaseCommand
    {
        protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
        {
            LoginRequestSessionReplyPacket loginPacket = inPacket as LoginRequestSessionReplyPacket;
            session.User.ServerSessionKey = loginPacket.ServerSessionKey;
            session.User.Userid = loginPacket.Userid;
            session.User.LoginIp = loginPacket.LoginIp;
            session.User.UserStatus = UserStatus.Online;
            session.LoginManager.OnReceiveLoginRequestSessionKeySuccessed(session, new PacketEventArgs<LoginRequestSessionReplyPacket>(loginPacket));
        }
    }
}
