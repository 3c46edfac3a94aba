using System;
using System.IO;

namespace SocketClient
{
    /// <summary>
    /// 字节缓冲：写入追加到末尾，读取从当前位置向后；多字节数按大端序
    /// </summary>
    public class ByteBuffer
    {
        private MemoryStream stream;

        public ByteBuffer()
        {
            Initialize();
        }

        public ByteBuffer(byte[] data)
        {
            stream = new MemoryStream();
            stream.Write(data, 0, data.Length);
            stream.Position = 0;
        }

        /// <summary>
        /// 清空缓冲
        /// </summary>
        public void Initialize()
        {
            stream = new MemoryStream();
        }

        public void Put(byte value)
        {
            stream.Seek(0, SeekOrigin.End);
            stream.WriteByte(value);
        }

        public void Put(byte[] data)
        {
            stream.Seek(0, SeekOrigin.End);
            stream.Write(data, 0, data.Length);
        }

        public void PutUShort(ushort value)
        {
            Put(new byte[] { (byte)(value >> 8), (byte)value });
        }

        public void PutInt(int value)
        {
            Put(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }

        public void PutInt(uint value)
        {
            PutInt((int)value);
        }

        public byte Get()
        {
            return GetByteArray(1)[0];
        }

        public ushort GetUShort()
        {
            byte[] b = GetByteArray(2);
            return (ushort)((b[0] << 8) | b[1]);
        }

        public int GetInt()
        {
            return (int)SocketUtil.GetIntFromBytes(GetByteArray(4), 0, 4);
        }

        public uint GetUInt()
        {
            return (uint)GetInt();
        }

        /// <summary>
        /// 读出length个字节；不够时抛出异常
        /// </summary>
        public byte[] GetByteArray(int length)
        {
            if (length < 0 || Remaining < length)
            {
                throw new EndOfStreamException();
            }
            byte[] data = new byte[length];
            stream.Read(data, 0, length);
            return data;
        }

        /// <summary>
        /// 还没读的字节数
        /// </summary>
        public int Remaining
        {
            get { return (int)(stream.Length - stream.Position); }
        }

        public byte[] ToByteArray()
        {
            return stream.ToArray();
        }
    }
}
