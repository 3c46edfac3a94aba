namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 客户端：用触摸令牌请求令牌；服务端：回复请求令牌
    /// </summary>
    public class LoginRequestTokenPacket : BasicOutPacket
    {
        public LoginRequestTokenPacket(User user)
            : base(Command.LoginRequestToken, true, user)
        {
        }

        public LoginRequestTokenPacket(uint seq, User user)
            : base(Command.LoginRequestToken, seq, false, user)
        {
        }

        protected override byte[] PutBody()
        {
            var buf = new ByteBuffer();
            buf.Put((byte)PacketType);
            switch (PacketType)
            {
                case PacketType.Request:
                    // TouchToken	[length][binary]	变长
                    PutBytes(User.ServerTouchToken, buf);
                    break;
                case PacketType.Response:
                    // RequestToken	[length][binary]	变长
                    PutBytes(User.ServerRequestToken, buf);
                    break;
            }
            return buf.ToByteArray();
        }
    }
}
