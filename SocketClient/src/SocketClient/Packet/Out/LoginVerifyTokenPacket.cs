namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 客户端：发送包计算token3用的值(三次握手的握手三)
    /// </summary>
    public class LoginVerifyTokenPacket : BasicOutPacket
    {
        public LoginVerifyTokenPacket(User user)
            : base(Command.LoginVerifyToken, true, user)
        {


        }


        public LoginVerifyTokenPacket(uint seq, User user)
              : base(Command.LoginVerifyToken, seq, false, user)
        {

        }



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

            //游戏服证明密钥对	

            buf.PutInt(User.ServerVerifyUserToken3.Length);
            buf.Put(User.ServerVerifyUserToken3);

            //游戏服证明请求包令牌对	
            buf.PutInt(User.ServerRequestToken.Length);
            buf.Put(User.ServerRequestToken);

            //游戏服证明密钥对	
            buf.PutInt(User.ServerVerifyUserToken.Length);
            buf.Put(User.ServerVerifyUserToken);
            //date	[binary]	8字节
            buf.Put(User.LoginDate);


            //游戏服证明密钥对2	
            buf.PutInt(User.ServerVerifyUserToken2.Length);
            buf.Put(User.ServerVerifyUserToken2);


        }

        private void GetResponseBody(ByteBuffer buf)
        {
            // 服务端
            // VerifyTokenKey	[binary]	16字节	
         
            buf.Put(User.ServerVerifyTokenKey);


            // date	        [binary]	8字节	
            // ip	        [binary]	4字节	

            buf.Put(User.LoginDate);
            buf.Put(User.LoginIp);

            // VerifyTokenToken	[length][binary]	变长	
            buf.PutInt(User.ServerVerifyTokenToken.Length);
            buf.Put(User.ServerVerifyTokenToken);
            // VerifyTokenKey2	    [binary]	16字节	
            buf.Put(User.ServerVerifyTokenKey2);

            // VerifyTokenToken2	[length][binary]	变长	
            buf.PutInt(User.ServerVerifyTokenToken2.Length);
            buf.Put(User.ServerVerifyTokenToken2);

            // VerifyTokenKey3	    [binary]	16字节	
            buf.Put(User.ServerVerifyTokenKey3);

            // date	                [binary]	8字节	
            buf.Put(User.LoginDate);

            // VerifyTokenToken3	[length][binary]	变长	
            buf.PutInt(User.ServerVerifyTokenToken3.Length);
            buf.Put(User.ServerVerifyTokenToken3);

        }
    }
}
