using System;
using System.IO;
using SuperSocket.ClientEngine.Protocol;
using SocketClient.Filter;

namespace SocketClient.Filter
{
    public class FixedReceiveFilter : FixedHeaderReceiveFilter<Request>
    {
        /// <summary>
        /// Header is 1+2+4+2+4+4+4 = 21 bytes; the last four hold the body length.
        /// </summary>
        public FixedReceiveFilter()
            : base(
            sizeof(byte)
            + sizeof(ushort)
            + sizeof(uint)
            + sizeof(ushort)
            + sizeof(uint)
            + sizeof(uint)
            + sizeof(int)) // 包头字节数
        {
        }

        protected override int GetBodyLengthFromHeader(byte[] header, int offset, int length)
        {
            byte[] buf = new byte[length];
            byte[] bytes = new byte[sizeof(int)];
            Array.Copy(header, offset, buf, 0, length);
            Array.Copy(buf, (buf.Length - sizeof(int)), bytes, 0, bytes.Length);

            int bodyLength = (int)SocketUtil.GetIntFromBytes(bytes, 0, bytes.Length);
            // Rejects negative lengths and values that would overflow once the tail byte is added.
            if (bodyLength < 0 || bodyLength > int.MaxValue - sizeof(byte))
            {
                throw new InvalidDataException("Invalid body length in packet header.");
            }

            // The tail follows the body, e.g. a 10-byte body means 11 bytes are read.
            return bodyLength + sizeof(byte); // 加一位包尾
        }

        protected override Request ResolveRequestInfo(ArraySegment<byte> header, byte[] bodyBuffer, int offset, int length)
        {
            ByteBuffer buf = new ByteBuffer(header.Array);
            byte head = buf.Get();
            UInt16 version = buf.GetUShort();
            uint sequence = buf.GetUInt();
            Command command = (Command)buf.GetUShort();
            uint sender = buf.GetUInt();
            uint receiver = buf.GetUInt();

            // The last byte is split off as the tail; the rest is the body.
            byte[] body = new byte[length - sizeof(byte)]; // 用于保存一个完整包体
            Array.Copy(bodyBuffer, offset, body, 0, body.Length);
            byte tail = bodyBuffer[offset + length - sizeof(byte)]; // desc 每个包体也包括包尾

            return new Request(head, version, sequence, command, sender, receiver, body, tail);
        }
    }
}
