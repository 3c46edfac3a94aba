using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;

namespace SocketClient.Cmd
{
    public class LoginVerifyUser : BaseCommand
    {
        protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
        {
            LoginVerifyUserReplyPacket loginPacket = inPacket as LoginVerifyUserReplyPacket;
            PacketEventArgs<LoginVerifyUserReplyPacket> e = new PacketEventArgs<LoginVerifyUserReplyPacket>(loginPacket);
            if (loginPacket.VerifyUser != VerifyUser.Normal)
            {
                session.LoginManager.OnReceiveLoginVerifyUserFailed(session, e);
                return;
            }

            session.User.ServerVerifyUserToken = loginPacket.VerifyUserToken;
            session.User.ServerVerifyUserToken2 = loginPacket.VerifyUserToken2;
            session.User.ServerVerifyUserToken3 = loginPacket.VerifyUserToken3;
            session.User.ServerVerifyUserKey = loginPacket.VerifyUserKey;
            session.User.ServerVerifyUserKey2 = loginPacket.VerifyUserKey2;
            session.LoginManager.OnReceiveLoginVerifyUserSuccessed(session, e);
        }
    }
}
