/*
 * Incoming Message-command packet whose body is kept as raw bytes for later decoding by message
 * type.
 */
using System.Text;
using SocketClient;



namespace SocketClient.Packet.In
{
	public class MessageReplyPacket : BasicInPacket
	{
		public MessageReplyPacket(uint seq, byte[] body, User user)
			: base(Command.Message, seq, body, user)
		{

		}
		public MessageReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
			: base(sender, receiver, Command.Message, seq, body, user)
		{
		}

        private byte[] messageBody;
		public byte[] MessageBody
        {
			get { return this.messageBody; }
            private set { this.messageBody = value; }
		}

        /// <summary>
        /// Stores the bytes read by the base GetBytes; the private setter means only parsing fills
        /// MessageBody.
        /// </summary>
        protected override void ParseBody(ByteBuffer buf)
		{	
			this.MessageBody = this.GetBytes(buf);
		}
	}
}
