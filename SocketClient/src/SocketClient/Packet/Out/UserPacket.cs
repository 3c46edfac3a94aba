using System.Collections.Generic;

namespace SocketClient.Packet.Out
{
    public class UserPacket : BasicOutPacket
    {
        /// <summary>
        /// Requests an ack; the sender/receiver overload does not.
        /// </summary>
        public UserPacket(User user)
            : base(Command.User, true, user)
        {
        }

        public UserPacket(uint sender, uint receiver, User user)
            : base(sender, receiver, Command.User, false, user)
        {
        }

        public UserCommand UserCommand { get; set; }

        /// <summary>
        /// 服务端的应答：用户列表
        /// </summary>
        public List<User> Users { get; set; }

        protected override byte[] PutBody()
        {
            ByteBuffer buf = new ByteBuffer();
            // The body is a command byte, then for the server's reply the user list; encrypted with the session key.
            buf.Put((byte)UserCommand);
            if (Users != null)
            {
                buf.PutInt(Users.Count);
                foreach (User u in Users)
                {
                    buf.PutInt(u.Userid);
                    PutString(u.Username, buf);
                    buf.Put((byte)u.UserStatus);
                }
            }

            return buf.ToByteArray();
        }
    }
}
