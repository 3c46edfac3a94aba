using System;
using System.Security.Cryptography;

namespace SocketClient
{
    /// <summary>
    /// 包体加解密：AES-128，随机的初始向量放在密文前面
    /// </summary>
    public class Crypter
    {
        public byte[] Encrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                Array.Copy(aes.IV, result, aes.IV.Length);
                Array.Copy(cipher, 0, result, aes.IV.Length, cipher.Length);
                return result;
            }
        }

        /// <summary>
        /// 密钥不对时抛出异常
        /// </summary>
        public byte[] Decrypt(byte[] data, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                byte[] iv = new byte[16];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                return aes.CreateDecryptor().TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
            }
        }
    }
}
