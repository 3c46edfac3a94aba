using System.Text;

namespace SocketClient.Packet.In
{
    public class LoginTouchReplyPacket : BasicInPacket
    {
        public LoginTouchReplyPacket(uint seq, byte[] body, User user)
            : base(Command.LoginTouch, seq, body, user)
        {
        }

        public LoginTouchReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.LoginTouch, seq, body, user)
        {
        }

        public byte[] FixedTouch { get; private set; }

        public string Username { get; private set; }

        public byte[] LoginDate { get; private set; }

        public byte[] LoginIp { get; private set; }

        public byte[] ServerTouchToken { get; private set; }

        protected override void ParseBody(ByteBuffer buf)
        {
            // The first body byte selects the layout; other values leave every field null.
            this.PacketType = (PacketType)buf.Get();
            switch (this.PacketType)
            {
                case PacketType.Request:
                    ParseRequest(buf);
                    break;
                case PacketType.Response:
                    ParseResponse(buf);
                    break;
                default:
                    break;
            }
        }

        private void ParseRequest(ByteBuffer buf)
        {
            // Request layout is a length-prefixed username, then as many touch bytes as
            // GlobalConfig.FixedTouch holds.
            int length = buf.GetInt();
            this.Username = SocketUtil.GetString(buf.GetByteArray(length));
            this.FixedTouch = buf.GetByteArray(GlobalConfig.FixedTouch.Length);
        }

        private void ParseResponse(ByteBuffer buf)
        {
            // Response layout is 8 date bytes, 4 address bytes, then a length-prefixed token.
            this.LoginDate = buf.GetByteArray(8);
            this.LoginIp = buf.GetByteArray(4);
            int length = buf.GetInt();
            this.ServerTouchToken = buf.GetByteArray(length);
        }
    }
}
