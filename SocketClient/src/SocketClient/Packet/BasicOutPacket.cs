using System;

namespace SocketClient.Packet
{
    public abstract class BasicOutPacket : Packet
    {
        protected int ResendCountDown;

        public BasicOutPacket(Command command, bool ack,User user)
            : base(user.Userid, 0, command, user)
        {
            Ack = ack;
            ResendCountDown = 6;
        }

        public BasicOutPacket(Command command, uint seq, bool ack, User user)
            : base(user.Userid, 0, command, seq, user)
        {
            Ack = ack;
            ResendCountDown = 6;
        }

        public BasicOutPacket(uint sender, uint receiver, Command command, bool ack, User user)
            : base(sender, receiver, command, user)
        {
            Ack = ack;
            ResendCountDown = 6;
        }

        public BasicOutPacket(uint sender, uint receiver, Command command, uint seq, bool ack, User user)
            : base(sender, receiver, command, seq, user)
        {
            Ack = ack;
            ResendCountDown = 6;
        }

        protected bool Ack { get; private set; }

        public long ResendTime { get; private set; }

        public void PutFill(ByteBuffer buf)
        {
            // Header, body, tail order must match the layout FixedReceiveFilter reads.
            PutPacketHeader(buf);
            PutBody(buf, PutBody());
            PutTail(buf);
        }

        protected void PutPacketHeader(ByteBuffer buf)
        {
            if (buf != null)
            {
                buf.Initialize();
            }

            // Written in the order the receive filter reads them: header, version, sequence,
            // command, sender, receiver.
            buf.Put(Header);
            buf.PutUShort(Version);
            buf.PutInt(this.Sequence);
            buf.PutUShort((ushort)this.Command);
            buf.PutInt(this.Sender);
            buf.PutInt(this.Receiver);
        }

        protected void PutTail(ByteBuffer buf)
        {
            buf.Put(Tail);
        }

        protected abstract byte[] PutBody();
        protected virtual void PutBody(ByteBuffer buf, byte[] bodyData)
        {
            // A null or empty body writes nothing, not even the length prefix.
            if (bodyData == null || bodyData.Length == 0)
            {
                return;
            }

            // 加密
            Crypter c = new Crypter();
            byte[] body = null;
            try
            {
                // Key choice must match BasicInPacket.Decrypt for the same command.
                switch (this.Command)
                {
                    case Command.LoginTouch:
                    case Command.LoginRequestToken:
                        {
                            body = bodyData;
                            break;
                        }
                    case Command.LoginVerifyUser:
                        {
                            body = c.Encrypt(bodyData, this.User.PwdKey);
                            break;
                        }
                    case Command.LoginVerifyToken:
                        {
                            body = c.Encrypt(bodyData, this.User.ServerVerifyUserKey);
                            break;
                        }
                    case Command.LoginRequestPersonal:
                        {
                            body = c.Encrypt(bodyData, this.User.ServerVerifyUserKey2);
                            break;
                        }
                    case Command.LoginRequestSessionKey:
                        {
                            body = c.Encrypt(bodyData, this.User.ServerVerifyTokenKey);
                            break;
                        }
                    default:
                        {
                            body = c.Encrypt(bodyData, this.User.ServerSessionKey);
                            break;
                        }
                }
            }
            catch
            {
                // Any crypter failure surfaces as a PacketException of type Encrypt.
                throw new PacketException(PacketExceptionType.Encrypt);
            }

            // The prefix is the encrypted size; it completes the 21-byte header and is what the
            // receive filter reads as body length.
            buf.PutInt(body.Length);
            buf.Put(body);
        }

        public bool NeedAck()
        {
            return Ack;
        }

        public bool NeedResend()
        {
            // Post-decrement: starting from 6 this returns true six times, then false from then
            // on.
            return (ResendCountDown--) > 0;
        }

        public void SetResendTime(long resendTime)
        {
            ResendTime = resendTime;
        }

        public long GetTimeoutLeft()
        {
            // Milliseconds until ResendTime; negative once the deadline has passed.
            return ResendTime - SocketUtil.GetTimeMillis(DateTime.Now);
        }
    }
}
