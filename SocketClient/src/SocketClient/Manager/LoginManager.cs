using System;
using SocketClient.Event;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;

namespace SocketClient.Manager
{
    /// <summary>
    /// 登录握手：触摸、请求令牌、证明用户、证明令牌、请求会话密钥，每收到一步的应答就发下一步的请求
    /// </summary>
    public class LoginManager
    {
        private bool completed;

        /// <summary>
        /// 登录结束：Ret为0表示成功
        /// </summary>
        public event EventHandler<StatusEventArgs> LoginCompleted;

        public bool IsLogined { get; private set; }

        /// <summary>
        /// 开始登录；连接在登录结束前关闭算登录失败
        /// </summary>
        public void Login(Session session)
        {
            session.Closed += (sender, e) => OnLoginCompleted(session, new StatusEventArgs(-1, "连接已关闭"));
            session.SendPacket(new LoginTouchPacket(session.User), true);
        }

        internal void OnReceiveLoginTouchSuccessed(Session session, PacketEventArgs<LoginTouchReplyPacket> e)
        {
            session.SendPacket(new LoginRequestTokenPacket(session.User), true);
        }

        internal void OnReceiveLoginRequestTokenSuccessed(Session session, PacketEventArgs<LoginRequestTokenReplyPacket> e)
        {
            session.SendPacket(new LoginVerifyUserPacket(session.User), true);
        }

        internal void OnReceiveLoginVerifyUserSuccessed(Session session, PacketEventArgs<LoginVerifyUserReplyPacket> e)
        {
            session.SendPacket(new LoginVerifyTokenPacket(session.User), true);
        }

        internal void OnReceiveLoginVerifyUserFailed(Session session, PacketEventArgs<LoginVerifyUserReplyPacket> e)
        {
            OnLoginCompleted(session, new StatusEventArgs((int)e.Packet.VerifyUser, "用户证明失败:" + e.Packet.VerifyUser));
        }

        internal void OnReceiveLoginVerifyTokenSuccessed(Session session, PacketEventArgs<LoginVerifyTokenReplyPacket> e)
        {
            session.SendPacket(new LoginRequestSessionPacket(session.User), true);
        }

        internal void OnReceiveLoginRequestSessionKeySuccessed(Session session, PacketEventArgs<LoginRequestSessionReplyPacket> e)
        {
            IsLogined = true;
            OnLoginCompleted(session, new StatusEventArgs(0, "登录成功"));
        }

        private void OnLoginCompleted(Session session, StatusEventArgs e)
        {
            lock (this)
            {
                if (completed)
                {
                    return;
                }
                completed = true;
            }
            if (LoginCompleted != null)
            {
                LoginCompleted(session, e);
            }
        }
    }
}
