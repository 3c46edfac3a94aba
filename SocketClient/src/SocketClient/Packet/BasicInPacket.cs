using System;
using System.Text;

namespace SocketClient.Packet
{
    /// <summary>
    /// Incoming packet; the body is decrypted and parsed as soon as it is constructed.
    /// </summary>
    public abstract class BasicInPacket : Packet
    {
        public BasicInPacket(Command cmd, uint seq, byte[] body, User user)
            : base(user.Userid, 0, cmd, seq, user)
        {
            // This runs the subclass override before the subclass constructor body, so overrides
            // must not depend on state set there.
            ParseBody(body);
        }

        public BasicInPacket(uint sender, uint receiver, Command cmd, uint seq, byte[] body, User user)
            : base(sender, receiver, cmd, seq, user)
        {
            ParseBody(body);
        }

        /// <summary>
        /// Failures never escape: decrypt problems set DecryptError, any other exception sets
        /// ParseError.
        /// </summary>
        private void ParseBody(Byte[] body)
        {
            try
            {
                // 1.解密
                byte[] bodyData = Decrypt(body);
                if (bodyData == null)
                {
                    PacketState = PacketState.DecryptError;
                    return;
                }
                // 2.解包
                ParseBody(new ByteBuffer(bodyData));
            }
            catch (PacketException)
            {
                PacketState = PacketState.DecryptError;
            }
            catch (Exception)
            {
                PacketState = PacketState.ParseError;
            }
        }

        /// <summary>
        /// The key follows the login stage given by Command; commands not listed use the session
        /// key.
        /// </summary>
        private byte[] Decrypt(byte[] body)
        {
            Crypter c = new Crypter();
            byte[] ret = null;
            try
            {
                switch (this.Command)
                {
                    // Bodies at these stages are not encrypted.
                    case Command.LoginTouch:
                    case Command.LoginRequestToken:
                        {
                            ret = body;
                            break;
                        }
                    case Command.LoginVerifyUser:
                        {
                            ret = c.Decrypt(body, this.User.PwdKey);
                            break;
                        }
                    case Command.LoginVerifyToken:
                        {
                            ret = c.Decrypt(body, this.User.ServerVerifyUserKey);
                            break;
                        }
                    case Command.LoginRequestPersonal:
                        {
                            ret = c.Decrypt(body, this.User.ServerVerifyUserKey2);
                            break;
                        }
                    case Command.LoginRequestSessionKey:
                        {
                            ret = c.Decrypt(body, this.User.ServerVerifyTokenKey);
                            break;
                        }
                    default:
                        {
                            ret = c.Decrypt(body, this.User.ServerSessionKey);
                            break;
                        }
                }
            }
            catch
            {
                // Any crypter failure becomes a PacketException, which ParseBody reports as
                // DecryptError.
                throw new PacketException(PacketExceptionType.Decrypt);
            }

            return ret;
        }

        protected abstract void ParseBody(ByteBuffer buf);

        /// <summary>
        /// As with GetString, a length of zero or less gives an empty string.
        /// </summary>
        protected string ParseString(ByteBuffer buf)
        {
            string data = string.Empty;
            int length = buf.GetInt();
            if (length > 0)
            {
                data = SocketUtil.GetString(buf.GetByteArray(length));
            }
            return data;
        }
    }
}
