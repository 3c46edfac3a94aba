using System.Collections.Generic;

namespace SocketClient.Packet.In
{
    /// <summary>
    /// 用户包：请求只有命令；应答在命令后带用户列表
    /// </summary>
    public class UserReplyPacket : BasicInPacket
    {
        public UserReplyPacket(uint seq, byte[] body, User user)
            : base(Command.User, seq, body, user)
        {
        }

        public UserReplyPacket(uint sender, uint receiver, uint seq, byte[] body, User user)
            : base(sender, receiver, Command.User, seq, body, user)
        {
        }

        public UserCommand UserCommand { get; private set; }

        public List<User> Users { get; private set; }

        protected override void ParseBody(ByteBuffer buf)
        {
            UserCommand = (UserCommand)buf.Get();
            Users = new List<User>();
            if (buf.Remaining == 0)
            {
                return;
            }
            int count = buf.GetInt();
            for (int i = 0; i < count; i++)
            {
                uint id = buf.GetUInt();
                User u = new User(GetString(buf), null);
                u.Userid = id;
                u.UserStatus = (UserStatus)buf.Get();
                Users.Add(u);
            }
        }
    }
}
