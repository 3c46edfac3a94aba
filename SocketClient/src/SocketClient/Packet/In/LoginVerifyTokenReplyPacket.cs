namespace SocketClient.Packet.In
{
    public class LoginVerifyTokenReplyPacket : BasicInPacket
    {
        public LoginVerifyTokenReplyPacket(uint seq, byte[] body, User user)
            : base(Command.LoginVerifyToken, seq, body, user)
        {
        }

        public LoginVerifyTokenReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.LoginVerifyToken, seq, body, user)
        {
        }

        public byte[] ServerVerifyUserToken { get; private set; }
        public byte[] ServerVerifyUserToken2 { get; private set; }
        public byte[] ServerVerifyUserToken3 { get; private set; }
        public byte[] ServerRequestToken { get; private set; }
        public byte[] LoginDate { get; private set; }
        public byte[] LoginIp { get; private set; }

        public byte[] ServerVerifyTokenKey { get; private set; }
        public byte[] ServerVerifyTokenKey2 { get; private set; }
        public byte[] ServerVerifyTokenKey3 { get; private set; }
        public byte[] ServerVerifyTokenToken { get; private set; }
        public byte[] ServerVerifyTokenToken2 { get; private set; }
        public byte[] ServerVerifyTokenToken3 { get; private set; }

        protected override void ParseBody(ByteBuffer buf)
        {
            this.PacketType = (PacketType)buf.Get();
            switch (this.PacketType)
            {
                case PacketType.Request:
                    ParseRequest(buf);
                    break;
                case PacketType.Response:
                    ParseResponse(buf);
                    break;
            }
        }

        private void ParseRequest(ByteBuffer buf)
        {
            ServerVerifyUserToken3 = GetBytes(buf);
            ServerRequestToken = GetBytes(buf);
            ServerVerifyUserToken = GetBytes(buf);
            LoginDate = buf.GetByteArray(8);
            ServerVerifyUserToken2 = GetBytes(buf);
        }

        private void ParseResponse(ByteBuffer buf)
        {
            ServerVerifyTokenKey = buf.GetByteArray(16);
            LoginDate = buf.GetByteArray(8);
            LoginIp = buf.GetByteArray(4);
            ServerVerifyTokenToken = GetBytes(buf);
            ServerVerifyTokenKey2 = buf.GetByteArray(16);
            ServerVerifyTokenToken2 = GetBytes(buf);
            ServerVerifyTokenKey3 = buf.GetByteArray(16);
            buf.GetByteArray(8);
            ServerVerifyTokenToken3 = GetBytes(buf);
        }
    }
}
