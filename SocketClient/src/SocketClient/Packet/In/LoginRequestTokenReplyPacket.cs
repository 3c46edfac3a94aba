namespace SocketClient.Packet.In
{
    public class LoginRequestTokenReplyPacket : BasicInPacket
    {
        public LoginRequestTokenReplyPacket(uint seq, byte[] body, User user)
            : base(Command.LoginRequestToken, seq, body, user)
        {
        }

        public LoginRequestTokenReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.LoginRequestToken, seq, body, user)
        {
        }

        public byte[] ServerTouchToken { get; private set; }

        public byte[] ServerRequestToken { get; private set; }

        protected override void ParseBody(ByteBuffer buf)
        {
            this.PacketType = (PacketType)buf.Get();
            switch (this.PacketType)
            {
                case PacketType.Request:
                    this.ServerTouchToken = GetBytes(buf);
                    break;
                case PacketType.Response:
                    this.ServerRequestToken = GetBytes(buf);
                    break;
            }
        }
    }
}
