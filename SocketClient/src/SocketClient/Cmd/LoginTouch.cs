/*
 * Handles the reply to the login touch step by storing its server token, login date and IP on the
 * session user.
 */
using SocketClient.Event;
using SocketClient.Packet;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;

namespace SocketClient.Cmd
{
	public class LoginTouch : BaseCommand
	{
		protected override void ProcessPacketArrived(Session session, BasicInPacket inPacket)
		{
			LoginTouchReplyPacket loginPacket = inPacket as LoginTouchReplyPacket;
            // The user is updated before the event fires, so handlers already see the new values.
            session.User.ServerTouchToken = loginPacket.ServerTouchToken;
            session.User.LoginDate = loginPacket.LoginDate;
            session.User.LoginIp = loginPacket.LoginIp;
			PacketEventArgs<LoginTouchReplyPacket> e = new PacketEventArgs<LoginTouchReplyPacket>(loginPacket);
            session.LoginManager.OnReceiveLoginTouchSuccessed(session, e);
		}
	}
}
