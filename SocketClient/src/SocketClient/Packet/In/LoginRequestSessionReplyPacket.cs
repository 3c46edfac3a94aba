namespace SocketClient.Packet.In
{
    /// <summary>
    /// 会话密钥包：请求带证明令牌，应答带SessionKey、用户ID和IP
    /// </summary>
    public class LoginRequestSessionReplyPacket : BasicInPacket
    {
        public LoginRequestSessionReplyPacket(uint seq, byte[] body, User user)
            : base(Command.LoginRequestSessionKey, seq, body, user)
        {
        }

        public LoginRequestSessionReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.LoginRequestSessionKey, seq, body, user)
        {
        }

        public byte[] ServerVerifyUserToken3 { get; private set; }
        public byte[] LoginDate { get; private set; }
        public byte[] LoginIp { get; private set; }
        public byte[] ServerVerifyTokenToken { get; private set; }
        public UserStatus UserStatus { get; private set; }
        public byte[] ServerRequestToken { get; private set; }

        public byte[] ServerSessionKey { get; private set; }
        public uint Userid { get; private set; }

        protected override void ParseBody(ByteBuffer buf)
        {
            this.PacketType = (PacketType)buf.Get();
            switch (this.PacketType)
            {
                case PacketType.Request:
                    ServerVerifyUserToken3 = GetBytes(buf);
                    LoginDate = buf.GetByteArray(8);
                    LoginIp = buf.GetByteArray(4);
                    ServerVerifyTokenToken = GetBytes(buf);
                    UserStatus = (UserStatus)buf.Get();
                    ServerRequestToken = GetBytes(buf);
                    break;
                case PacketType.Response:
                    ServerSessionKey = buf.GetByteArray(16);
                    Userid = buf.GetUInt();
                    LoginIp = buf.GetByteArray(4);
                    break;
            }
        }
    }
}
