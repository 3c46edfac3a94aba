using SocketClient.Event;
using SocketClient.Packet.Out;
using SocketClient.Packet.In;
using System;

namespace SocketClient.Manager
{
    /// <summary>
    /// 处理所有的用户信息管理（Core）
    /// 
    /// </summary>
    public class UserManager
    {

        //客户端->服务端
        public void LoadUserList(Session session)
        {
            var packet = new UserPacket(session.User);
            packet.UserCommand = UserCommand.UserList;
            session.SendPacket(packet);
        }


        public void LoadUserInfo(Session session)
        {
            var packet = new UserPacket(session.User);
            packet.UserCommand = UserCommand.UserInfo;
            session.SendPacket(packet);
        }
        public event EventHandler<PacketEventArgs<UserReplyPacket>> ReceiveUserListCompleted;
        internal void OnReceiveUserListCompleted(PacketEventArgs<UserReplyPacket> e)
        {
            if (ReceiveUserListCompleted != null)
            {
                ReceiveUserListCompleted(this, e);
            }
        }


        public event EventHandler<PacketEventArgs<UserReplyPacket>> ReceiveUserInfoCompleted;
        internal void OnReceiveUserInfoCompleted(PacketEventArgs<UserReplyPacket> e)
        {
            if (ReceiveUserInfoCompleted != null)
            {
                ReceiveUserInfoCompleted(this, e);
            }
        }

        public event EventHandler<PacketEventArgs<UserReplyPacket>> ReceiveUserStatusCompleted;
        internal void OnReceiveUserStatusCompleted(PacketEventArgs<UserReplyPacket> e)
        {
            if (ReceiveUserStatusCompleted != null)
            {
                ReceiveUserStatusCompleted(this, e);
            }
        }
    }
}
