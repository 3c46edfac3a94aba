using System;
using System.Text;

namespace SocketClient.Packet
{
    /// <summary>
    /// Base for all packets; every constructor takes Header and Tail from GlobalConfig.
    /// </summary>
    public class Packet
    {
        #region Properties
        public User User { get; private set; }

        public byte Header { get; set; }

        public byte Tail { get; set; }

        public Command Command { get; private set; }

        public uint Sequence { get; set; }

        public ushort Version { get; set; }

        public PacketState PacketState { get; set; }

        public PacketType PacketType { get; set; }

        public uint Sender { get; set; }

        public uint Receiver { get; set; }
        #endregion


        public Packet(uint sender, uint receiver, Command cmd, User user)
        {
            Sender = sender;
            Receiver = receiver;
            Header = GlobalConfig.Header;
            Tail = GlobalConfig.Tail;

            User = user;
            Command = cmd;
            // Takes the next number from the shared counter; the overload below keeps a given
            // sequence instead.
            Sequence = GetNextSeq();
        }

        public Packet(uint sender, uint receiver, Command cmd, uint seq, User user)
        {
            Sender = sender;
            Receiver = receiver;
            Header = GlobalConfig.Header;
            Tail = GlobalConfig.Tail;

            User = user;
            Command = cmd;
            Sequence = seq;
        }

        /// <summary>
        /// One counter shared by all packets, starting at a random value.
        /// </summary>
        protected static uint seq = (uint)SocketUtil.Random.Next();
        private static readonly object seqLock = new object();
        protected uint GetNextSeq()
        {
            // The lock keeps concurrent senders from getting the same number.
            lock (seqLock)
            {
                seq++;
                seq &= 0xffffffff;
                // Zero is skipped on wrap, e.g. 0xFFFFFFFF steps to 0 and then to 1, so zero is
                // never returned.
                if (seq == 0)
                {
                    seq++;
                }
                return seq;
            }
        }

        protected void PutString(string data, ByteBuffer buf)
        {
            // Null and empty both write length 0, so null reads back as an empty string.
            if (string.IsNullOrEmpty(data))
            {
                buf.PutInt(0);
            }
            else
            {
                byte[] bytes = SocketUtil.GetByteArray(data);
                buf.PutInt(bytes.Length);
                buf.Put(bytes);
            }
        }

        protected string GetString(ByteBuffer buf)
        {
            string data = string.Empty;
            int length = buf.GetInt();
            if (length > 0)
            {
                data = SocketUtil.GetString(buf.GetByteArray(length));
            }
            return data;
        }

        protected void PutBytes(byte[] bytes, ByteBuffer buf)
        {
            // Null writes nothing, not even a length prefix.
            if (bytes == null)
            {
                return;
            }

            buf.PutInt(bytes.Length);
            buf.Put(bytes);
        }

        protected byte[] GetBytes(ByteBuffer buf)
        {
            byte[] ret = null;
            int length = buf.GetInt();
            // A length of zero or less yields null rather than an empty array.
            if (length > 0)
            {
                ret = buf.GetByteArray(length);
            }

            return ret;
        }

        public override bool Equals(object obj)
        {
            if (obj is Packet)
            {
                Packet ap = (Packet)obj;
                // Only Header, Command and Sequence are compared; sender, receiver and body are
                // ignored.
                return this.Header == ap.Header && this.Command == ap.Command && this.Sequence == ap.Sequence;
            }
            else
                return base.Equals(obj);
        }
    }
}
