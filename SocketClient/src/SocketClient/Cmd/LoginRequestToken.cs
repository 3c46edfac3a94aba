using SocketClient.Packet.In;
using SocketClient;
using SocketClient.Packet;
using SocketClient.Event;

namespace SocketClient.Cmd
{
    public class LoginRequestToken : BaseCommand
    {


        protected override void ProcessPacketArrived( Session session, BasicInPacket inPacket)
        {
            var packet = inPacket as LoginRequestTokenReplyPacket;
            session.User.ServerRequestToken = packet.ServerRequestToken;

           
            PacketEventArgs<LoginRequestTokenReplyPacket> ev= new PacketEventArgs<LoginRequestTokenReplyPacket>(packet);
            session.LoginManager.OnReceiveLoginRequestTokenSuccessed(session, ev);

            
        }
    }
}
