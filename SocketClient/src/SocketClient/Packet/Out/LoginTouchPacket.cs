namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 客户端：发送证明包2（计算serverVerifyUserToken2所用的值）（三次握手的握手二）
    /// 仅仅使用于握手
    /// </summary>
    public class LoginTouchPacket : BasicOutPacket
    {

        public LoginTouchPacket( User user)
            : base(Command.LoginTouch, true, user)
        {

        }


          public LoginTouchPacket(  uint seq, User user)
              : base(Command.LoginTouch, seq, false, user)
          {

          }


        /*
               游戏服	
            TouchToken	[length][binary]	变长
            */
        protected override byte[] PutBody()
        {
            var buf = new ByteBuffer();
            buf.Put((byte)PacketType);
            switch (PacketType)
            {
                case PacketType.Request:
                    GetRequestBody(buf);
                    break;
                case PacketType.Response:
                    GetResponseBody(buf);
                    break;
            }

            return buf.ToByteArray();
        }

        private void GetRequestBody(ByteBuffer buf)
        {
            PutString(User.Username, buf);
            buf.Put(GlobalConfig.FixedTouch);
        }


        private void GetResponseBody(ByteBuffer buf)
        {

            buf.Put(User.LoginDate);
            buf.Put(User.LoginIp);


           
            buf.PutInt(User.ServerTouchToken.Length);
            buf.Put(User.ServerTouchToken);
        }
    }
}
