namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 客户端：  发送包计算SessionKey所用的值（sessionKey和userId是唯一的，这时用户可以是断线重连了）
    /// </summary>
    public class LoginRequestSessionPacket : BasicOutPacket
    {
        public LoginRequestSessionPacket(User user)
            : base(Command.LoginRequestSessionKey, true,  user)
        {

            
        }


        public LoginRequestSessionPacket(  uint seq, User user )
              : base(Command.LoginRequestSessionKey, seq, false, user)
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

            //请客户端：请求包按如下形式传出
            //游戏服	
            //则为 游戏服赏的ServerVerifyUserToken3,即服务器发的服务器证明包3（第三步发回）计算节得到的值
            buf.PutInt(User.ServerVerifyUserToken3.Length);
            buf.Put(User.ServerVerifyUserToken3);


            //游戏服	
            buf.Put(User.LoginDate);
            buf.Put(User.LoginIp);

            //游戏服证明密钥对	
            buf.PutInt(User.ServerVerifyTokenToken.Length);
            buf.Put(User.ServerVerifyTokenToken);
            //用户状态	[binary]	1字节	



            //游戏服请求包令牌对	
            buf.Put((byte)User.UserStatus);
            buf.PutInt(User.ServerRequestToken.Length);
            buf.Put(User.ServerRequestToken);


        }

        private void GetResponseBody(ByteBuffer buf)
        {

            //服务端发回的应答值
            //游戏服	
            //SessionKey	[binary]	16字节	
            buf.Put(User.ServerSessionKey);

            //用户信息	
            //用户ID	[int]	4字节	
            buf.PutInt(User.Userid);

            //游戏服	

            //ip	        [binary]	4字节	
            buf.Put(User.LoginIp);
        }

    }
}
