using SocketClient.Event;
using SuperSocket.ClientEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SocketClient.Packet;
using SocketClient.Filter;
using SocketClient.Packet.In;
using SocketClient.Manager;
using SocketClient.Cmd;

namespace SocketClient
{
    public class Session:AsyncTcpSession
    {
        public bool Handshaked { get; private set; } = false;

        public WebSocketState State { get; private set; } = WebSocketState.None;

        public FixedReceiveFilter Filter { get; set; }

        private readonly System.Net.EndPoint endPoint;

        public Session(System.Net.EndPoint endPoint, User user)
        {
            this.endPoint = endPoint;
            User = user;
            InitManager();

            Filter = new FixedReceiveFilter();
            Filter.Reset();

            //初始化消息收发编号队列
            ReceivedHash = new List<uint>();
        }

        public User User { get; set; }
        
         public  ResendTrigger ResendTrigger { get; private set; }

        public LoginManager LoginManager { get; private set; }
        public MessageManager MessageManager { get; private set; }

        public UserManager UserManager{get;private set;}

        private void InitManager()
        {
            ResendTrigger = new ResendTrigger(this);
            LoginManager = new LoginManager();
            MessageManager = new MessageManager();
            UserManager = new UserManager();
        }

        public void Open()
        {
            State = WebSocketState.Connecting;

            //如果存在代理就把代理继续传过去
            if (base.Proxy != null)
                base.Proxy = base.Proxy;
            base.Connect(endPoint);
        }


        /// <summary>
        /// 连接建立后开始登录
        /// </summary>
        protected override void OnConnected()
        {
            OnHandshaked();
            base.OnConnected();
            LoginManager.Login(this);
        }

        public void OnHandshaked()
        {
            State = WebSocketState.Open;
            Handshaked = true;
        }

        private bool EnsureSocketOpen()
        {
            if (!Handshaked)
            {
                return false;
            }
            return true;
        }
        public new void Send(byte[] data, int offset, int length)
        {
            if (!EnsureSocketOpen())
            {
                return;
            }
            base.Send(data, offset, length);
        }


        public void SendPacket(BasicOutPacket outPacket,bool isResend)
        {
            //序列化outPacket，得到byte数组
            ByteBuffer byteBuffer = new ByteBuffer();
            outPacket.PutFill(byteBuffer);
            var sendData = byteBuffer.ToByteArray();

            //发送
            this.Send(sendData, 0, sendData.Length);

            if (isResend)
            {
                if (outPacket.NeedAck())
                {
                    //添加到重发队列
                    outPacket.SetResendTime(SocketUtil.GetTimeMillis(DateTime.Now) + 5000);
                    ResendTrigger.ResendEnqueue(outPacket);

                }
            }

            //发送成功事件
            OnSendPacketSuccessed(new PacketEventArgs<BasicOutPacket>(outPacket));
        }


        public void SendPacket(BasicOutPacket outPacket)
        {
            SendPacket(outPacket, false);
        }





        /// <summary>
        /// 使用断包Filter
        /// </summary>
        /// <param name="data"></param>
        public void ProcessReceived(byte[] data, int offset, int length)
        {
            while (true)
            {

                int fetchNum,  restNum;

                //断包
                var request = new FixedReceiveFilter().FilterRequest(data, offset, length, true, out fetchNum, out restNum);


                //执行command
                if (request != null)
                {
                    BaseCommand cmdMsg = GetCommandHelper("SocketClient", string.Format("SocketClient.Cmd.{0}", request.Command));
                    if (cmdMsg != null)
                    {
                        cmdMsg.ExecuteCommand(this, request);
                    }
                }

                //循环处理分包
                if (fetchNum <= 0)
                    return;
                offset += (length - fetchNum);
                length = fetchNum;
            }
        }



        public BaseCommand GetCommandHelper(string assemblyName, string objectName)
        {
            BaseCommand cmd = null;
            try
            {
                cmd = System.Reflection.Assembly.Load(assemblyName).CreateInstance(objectName) as BaseCommand;
            }
            catch
            {
                cmd = null;
            }
            return cmd;
        }

        /// <summary>
        /// 收到的数据交给ProcessRequest
        /// </summary>
        protected override void OnDataReceived(byte[] data, int offset, int length)
        {
            ProcessRequest(data, offset, length);
        }

        /// <summary>
        /// 使用断包Filter
        /// 1.使用输入的业务上的包处理，返回处理数据,供AsyncTcpSession回调使用
        /// 2.业务上的处理包括了ProcessXXXPacket,消息发送器等等工作
        /// </summary>
        /// <param name="buffer"></param>
        public int ProcessRequest(byte[] buffer, int offset, int length)
        {
            while (true)
            {
                int fetchNum, restNum;
                //进行filter
                Request request = Filter.FilterRequest(buffer, offset, length, true, out fetchNum, out restNum);

                //进行callback执行
                if (request != null)
                {
                    BaseCommand cmdMsg = GetCommandHelper("SocketClient", string.Format("SocketClient.Cmd.{0}", request.Command));
                    if (cmdMsg != null)
                    {
                        cmdMsg.ExecuteCommand(this, request);
                    }
                }
                //累计处理
                if (fetchNum <= 0)
                    return restNum;
                offset += (length - fetchNum);
                length = fetchNum;
            }
        }

        public List<User> GetAllUser()
        {
            List<User> users = new List<User>();
                users.Add(User);

            return users;
        }
        public List<Session> GetAllSessions()
        {
            List<Session> sessions = new List<Session>();
            sessions.Add(this);

            return sessions;
        }

        /// <summary>
        /// 收到包的编号的记录
        /// 注意：不包括消息编号的包没有进入该队列
        /// </summary>
        public List<uint> ReceivedHash { get; private set; }

        /// <summary>
        /// 收到包的时候调用这个方法
        /// 当包已经收到，则说明这是一个重发包，则以后不再处理
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="isAdd"></param>
        public bool CheckReceived(Packet.Packet packet, bool isAdd)
        {
            if(packet==null)
            {
                return false;
            }
            lock (this)
            {
                uint seq = packet.Sequence;
                if(ReceivedHash.Contains(seq))
                {
                    return true;
                }
                if (isAdd)
                {
                    ReceivedHash.Add(seq);
                }
                else
                     return false;
                //防止编号过多
                if (ReceivedHash.Count >= GlobalConfig.THRESHOLD)
                {
                    ReceivedHash.RemoveRange(0, GlobalConfig.THRESHOLD/2);
                }
                return false;
            }
        }
        
        public event EventHandler<PacketEventArgs<BasicOutPacket>> SendPacketSuccessed;


        internal void OnSendPacketSuccessed(PacketEventArgs<BasicOutPacket> e)
        {
            if (SendPacketSuccessed != null)
            {
                SendPacketSuccessed(this, e);
            }
            Console.WriteLine(string.Format("命令:{0} 编号:{1}",e.Packet.Command, e.Packet.Sequence));
        }
    }
}
