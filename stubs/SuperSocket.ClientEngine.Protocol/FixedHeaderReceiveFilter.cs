// Stand-in for SuperSocket.ClientEngine.Protocol (not served by any registry): a receive filter for
// packets with a fixed-size header that gives the body length. A packet split across calls is kept
// until it is complete.
using System;

namespace SuperSocket.ClientEngine.Protocol
{
    public abstract class FixedHeaderReceiveFilter<TRequestInfo> where TRequestInfo : class
    {
        private readonly int headerSize;
        private byte[] header;
        private int headerRead;
        private byte[] body;
        private int bodyRead;

        protected FixedHeaderReceiveFilter(int headerSize)
        {
            this.headerSize = headerSize;
            Reset();
        }

        /// <summary>
        /// Takes bytes from data until one request is complete. fetchNum is the number of bytes of
        /// data left after that request (0 when all were taken); restNum is the number of bytes the
        /// partial request still needs. Returns null while no request is complete.
        /// </summary>
        public TRequestInfo FilterRequest(byte[] data, int offset, int length, bool toBeCopied, out int fetchNum, out int restNum)
        {
            int end = offset + length;
            if (headerRead < headerSize)
            {
                int count = Math.Min(headerSize - headerRead, end - offset);
                Array.Copy(data, offset, header, headerRead, count);
                headerRead += count;
                offset += count;
                if (headerRead < headerSize)
                {
                    fetchNum = 0;
                    restNum = headerSize - headerRead;
                    return null;
                }
                body = new byte[GetBodyLengthFromHeader(header, 0, headerSize)];
            }

            int take = Math.Min(body.Length - bodyRead, end - offset);
            Array.Copy(data, offset, body, bodyRead, take);
            bodyRead += take;
            offset += take;
            fetchNum = end - offset;
            restNum = body.Length - bodyRead;
            if (restNum > 0)
            {
                return null;
            }

            TRequestInfo request = ResolveRequestInfo(new ArraySegment<byte>(header, 0, headerSize), body, 0, body.Length);
            Reset();
            return request;
        }

        public void Reset()
        {
            header = new byte[headerSize];
            headerRead = 0;
            body = null;
            bodyRead = 0;
        }

        protected abstract int GetBodyLengthFromHeader(byte[] header, int offset, int length);

        protected abstract TRequestInfo ResolveRequestInfo(ArraySegment<byte> header, byte[] bodyBuffer, int offset, int length);
    }
}
