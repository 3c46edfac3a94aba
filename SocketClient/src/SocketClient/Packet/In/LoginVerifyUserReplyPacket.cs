using System;
using InfoScan.Utils;
using System.Text;

namespace SocketClient.Packet.In
{
    /// <summary>
    /// 服务端：（三次握手的握手三）
    /// 证明包
    /// </summary>
    public class LoginVerifyUserReplyPacket : BasicInPacket
    {


        public LoginVerifyUserReplyPacket( uint seq, byte[] body, User user)
            : base(Command.LoginVerifyUser, seq, body, user)
        {

        }
        public LoginVerifyUserReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.LoginVerifyUser, seq, body, user)
        {

        }


        /// <summary>
        ///游戏服证明密钥对1	
        /// </summary>
        public byte[] VerifyUserKey { get; private set; }

        /// <summary>
        ///游戏服证明密钥对2	
        /// </summary>
        public byte[] VerifyUserKey2 { get; private set; }

        /// <summary>
        ///游戏服证明密钥对1	
        /// </summary>
        public byte[] VerifyUserToken { get; private set; }
        /// <summary>
        ///游戏服证明密钥对2	
        /// </summary>
        public byte[] VerifyUserToken2 { get; private set; }
        /// <summary>
        ///游戏服证明密钥对3	
        /// </summary>
        public byte[] VerifyUserToken3 { get; private set; }

        /// <summary>
        ///游戏服请求密钥对1	
        /// </summary>
        public byte[] ClientRequestKey { get; private set; }
        /// <summary>
        ///游戏服请求密钥对2	
        /// </summary>
        public byte[] ClientRequestKey2 { get; private set; }
        /// <summary>
        ///登录时间	
        /// </summary>
        public byte[] LoginDate { get; private set; }
        /// <summary>
        ///登录IP	
        /// </summary>
        public byte[] LoginIp { get; private set; }

        public byte[] PasswordKey { get; private set; }

        /// <summary>
        ///游戏服请求包令牌对	
        /// </summary>
        public byte[] ServerRequestToken { get; private set; }

        public byte[] ClientRequestToken { get; private set; }

        public String Username { get; private set; }

        public UserType UserType { get; private set; }

        public VerifyUser VerifyUser { get; set; }


        protected override void ParseBody(ByteBuffer buf)
        {
            this.PacketType = (PacketType)buf.Get();

            switch (PacketType)
            {
                case PacketType.Request:
                    ParseRequest(buf);
                    break;
                case PacketType.Response:
                    ParseResponse(buf);
                    break;
            }
        }





        /// <summary>
        /// 客户端：发包计算token需要的值，在解析阶段获得
        /// </summary>

        private void ParseRequest(ByteBuffer buf)
        {
            //
            //  游戏服请求包 令牌对	
            //  ServerRequestToken	[length][binary]	变长	

            var len = buf.GetInt();
            ServerRequestToken = buf.GetByteArray(len);



            //  username[length][binary]        

            //  加密用户登录包 key	
            //  password+usertype+date+ip[length][binary]	

            var len2 = buf.GetInt();
            var data = buf.GetByteArray(len2);
            ParsePasswordBody(data);

            //游戏服请求包 令牌对	
            //ClientRequestToken	[length][binary]	变长	
            var len3 = buf.GetInt();
            ClientRequestToken = buf.GetByteArray(len3);

        }

        /// <summary>
        /// 服务端用请求包里的值发包token时用的解析函数（Packet.Out.LoginRequestToken），
        /// 提取后供客户端计算回复包的值使用（Cmd.LoginRequestToken）
        /// </summary>

        private void ParseResponse(ByteBuffer buf)
        {

            //  verifyUser	                [binary]   1字节	

            // Status                = (Response, hasNext(false), Normal/NewNameUser/BanUser)

            this.VerifyUser = (VerifyUser)buf.Get();

            if (VerifyUser == VerifyUser.Normal)
            {
                //  token	                    [length][binary]	变长	
                int len = buf.GetInt();
                VerifyUserToken = buf.GetByteArray(len);



                //  date	                    [binary]	8字节	
                var date = buf.GetByteArray(8);



                //  token2	                    [length][binary]	变长	
                len = buf.GetInt();
                VerifyUserToken2 = buf.GetByteArray(len);

                //  token3	                    [length][binary]	变长	
                len = buf.GetInt();
                VerifyUserToken3 = buf.GetByteArray(len);

                //  verifyUserKey	            [binary]	16字节	
                VerifyUserKey = buf.GetByteArray(16);


                //游戏服证明密钥对2	
                //  verifyUserKey2	              [binary]	16字节	            
                VerifyUserKey2 = buf.GetByteArray(16);

            }




        }
        private void ParsePasswordBody(byte[] enData)
        {
            //解密
            byte[] deData = new Crypter().Decrypt(enData, User.GetPwdDecryptKey());

            var buf = new ByteBuffer(deData);
            //昵称	[length][binary]	变长	
            int len = buf.GetInt();
            Username = SocketUtil.GetString(buf.GetByteArray(len));

            //登陆密钥	[binary]	16字节	
            PasswordKey = buf.GetByteArray(16);

            //用户类型	[binary]	1字节	
            UserType = (UserType)buf.Get();

            //登陆时间与IP	
            LoginDate = buf.GetByteArray(8);
            LoginIp = buf.GetByteArray(4);


            //游戏服请求密钥对	
            //  key2	        [length][binary]	变长	
            len = buf.GetInt();
            ClientRequestKey2 = buf.GetByteArray(len);


            //游戏服请求密钥对	
            //  key	        [length][binary]	变长	
            len = buf.GetInt();
            ClientRequestKey = buf.GetByteArray(len);

        }




    }
}
