using System;
using System.Collections.Generic;
using System.Threading;
using SocketClient.Packet;

namespace SocketClient
{
    /// <summary>
    /// 重发队列：到了重发时间还没有收到应答的包再发一次，次数用完就丢掉
    /// </summary>
    public class ResendTrigger
    {
        private readonly Session session;
        private readonly List<BasicOutPacket> queue = new List<BasicOutPacket>();
        private Timer timer;

        public ResendTrigger(Session session)
        {
            this.session = session;
        }

        public void ResendEnqueue(BasicOutPacket packet)
        {
            lock (queue)
            {
                queue.Add(packet);
                if (timer == null)
                {
                    timer = new Timer(state => Check(), null, 500, 500);
                }
            }
        }

        /// <summary>
        /// 收到应答：去掉它回答的包
        /// </summary>
        public void Remove(Packet.Packet reply)
        {
            lock (queue)
            {
                queue.RemoveAll(p => p.Equals(reply));
            }
        }

        public int Count
        {
            get { lock (queue) { return queue.Count; } }
        }

        private void Check()
        {
            List<BasicOutPacket> due = new List<BasicOutPacket>();
            lock (queue)
            {
                foreach (BasicOutPacket packet in queue.ToArray())
                {
                    if (packet.GetTimeoutLeft() > 0)
                    {
                        continue;
                    }
                    if (packet.NeedResend())
                    {
                        packet.SetResendTime(SocketUtil.GetTimeMillis(DateTime.Now) + 5000);
                        due.Add(packet);
                    }
                    else
                    {
                        queue.Remove(packet);
                    }
                }
            }
            foreach (BasicOutPacket packet in due)
            {
                try
                {
                    session.SendPacket(packet);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
