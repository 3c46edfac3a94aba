/*
 * Handles the token verification reply by copying the three server keys and three server tokens
 * onto the session user, then raising the success event through the login manager.
 */
using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;

namespace SocketClient.Cmd
{
	public class LoginVerifyToken : BaseCommand
	{
		protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
		{
			LoginVerifyTokenReplyPacket loginPacket = inPacket as LoginVerifyTokenReplyPacket;

            session.User.ServerVerifyTokenKey = loginPacket.ServerVerifyTokenKey;
            session.User.ServerVerifyTokenKey2 = loginPacket.ServerVerifyTokenKey2;
            session.User.ServerVerifyTokenKey3 = loginPacket.ServerVerifyTokenKey3;

            session.User.ServerVerifyTokenToken = loginPacket.ServerVerifyTokenToken;
            session.User.ServerVerifyTokenToken2 = loginPacket.ServerVerifyTokenToken2;
            session.User.ServerVerifyTokenToken3 = loginPacket.ServerVerifyTokenToken3;
          
			// The event is raised only after all six values are stored, so a handler that reads
			// the user sees this reply's keys and tokens.
			PacketEventArgs<LoginVerifyTokenReplyPacket> e = new PacketEventArgs<LoginVerifyTokenReplyPacket>(loginPacket);
            session.LoginManager.OnReceiveLoginVerifyTokenSuccessed(session, e);
		}
	}
}
