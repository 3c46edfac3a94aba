using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SocketClient
{
    public class SocketUtil
    {
        public static readonly Random Random = new Random();

        public static byte[] GetByteArray(string data)
        {
            return Encoding.UTF8.GetBytes(data);
        }

        public static string GetString(byte[] data)
        {
            return Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// 大端序读出整数
        /// </summary>
        public static uint GetIntFromBytes(byte[] bytes, int offset, int length)
        {
            uint value = 0;
            for (int i = offset; i < offset + length; i++)
            {
                value = (value << 8) | bytes[i];
            }
            return value;
        }

        public static long GetTimeMillis(DateTime time)
        {
            return time.Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static string GetGuid()
        {
            return Guid.NewGuid().ToString("N");
        }

        public static string GetFileName(string filePath)
        {
            return Path.GetFileName(filePath);
        }

        public static string GetFileType(string filePath)
        {
            return Path.GetExtension(filePath);
        }

        public static long GetFileSize(string filePath)
        {
            return new FileInfo(filePath).Length;
        }

        public static string GetMD5HashFromFile(string filePath)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream file = File.OpenRead(filePath))
            {
                return BitConverter.ToString(md5.ComputeHash(file)).Replace("-", "");
            }
        }
    }
}
