using System.Security.Cryptography;
using System.Text;

namespace SocketClient
{
    /// <summary>
    /// 用户：帐号和登录过程中服务端给的令牌与密钥
    /// </summary>
    public class User
    {
        public User(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; set; }
        public string Password { get; set; }

        public uint Userid { get; set; }
        public UserStatus UserStatus { get; set; }
        public byte[] LoginDate { get; set; }
        public byte[] LoginIp { get; set; }

        /// <summary>
        /// 登录密钥：密码的MD5
        /// </summary>
        public byte[] PwdKey
        {
            get { return MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Password ?? "")); }
        }

        /// <summary>
        /// 密码包密钥：登录密钥的MD5
        /// </summary>
        public byte[] GetPwdDecryptKey()
        {
            return MD5.Create().ComputeHash(PwdKey);
        }

        public byte[] ServerTouchToken { get; set; }
        public byte[] ServerRequestToken { get; set; }

        public byte[] ServerVerifyUserKey { get; set; }
        public byte[] ServerVerifyUserKey2 { get; set; }
        public byte[] ServerVerifyUserToken { get; set; }
        public byte[] ServerVerifyUserToken2 { get; set; }
        public byte[] ServerVerifyUserToken3 { get; set; }

        public byte[] ServerVerifyTokenKey { get; set; }
        public byte[] ServerVerifyTokenKey2 { get; set; }
        public byte[] ServerVerifyTokenKey3 { get; set; }
        public byte[] ServerVerifyTokenToken { get; set; }
        public byte[] ServerVerifyTokenToken2 { get; set; }
        public byte[] ServerVerifyTokenToken3 { get; set; }

        public byte[] ServerSessionKey { get; set; }
    }
}
