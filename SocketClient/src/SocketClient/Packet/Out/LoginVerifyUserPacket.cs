using InfoScan.Utils;

namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 客户端：发送用户证明包（密码加密）；服务端：回复证明结果和证明令牌、密钥
    /// </summary>
    public class LoginVerifyUserPacket : BasicOutPacket
    {
        public LoginVerifyUserPacket(User user)
            : base(Command.LoginVerifyUser, true, user)
        {
        }

        public LoginVerifyUserPacket(uint seq, User user)
            : base(Command.LoginVerifyUser, seq, false, user)
        {
        }

        /// <summary>
        /// 服务端的证明结果
        /// </summary>
        public VerifyUser VerifyUser { get; set; }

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
            //  ServerRequestToken	[length][binary]
            PutBytes(User.ServerRequestToken, buf);

            //  password+usertype+date+ip[length][binary]，用密码包密钥加密
            var pwd = new ByteBuffer();
            PutString(User.Username, pwd);
            pwd.Put(User.PwdKey);
            pwd.Put((byte)UserType.Default);
            pwd.Put(User.LoginDate);
            pwd.Put(User.LoginIp);
            PutBytes(RandomKey(), pwd);
            PutBytes(RandomKey(), pwd);
            PutBytes(new Crypter().Encrypt(pwd.ToByteArray(), User.GetPwdDecryptKey()), buf);

            //  ClientRequestToken	[length][binary]
            PutBytes(RandomKey(), buf);
        }

        private static byte[] RandomKey()
        {
            byte[] data = new byte[16];
            SocketUtil.Random.NextBytes(data);
            return data;
        }

        private void GetResponseBody(ByteBuffer buf)
        {
            buf.Put((byte)VerifyUser);
            if (VerifyUser != VerifyUser.Normal)
            {
                return;
            }
            PutBytes(User.ServerVerifyUserToken, buf);
            buf.Put(User.LoginDate);
            PutBytes(User.ServerVerifyUserToken2, buf);
            PutBytes(User.ServerVerifyUserToken3, buf);
            buf.Put(User.ServerVerifyUserKey);
            buf.Put(User.ServerVerifyUserKey2);
        }
    }
}
