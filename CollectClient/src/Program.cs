using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SocketClient;

namespace CollectClient
{
    /// <summary>
    /// 采集客户端：登录服务器，运行收到的任务，直到连接关闭
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.WriteLine("CollectClient <host> <port> <account> <password>");
                return 1;
            }
            IPAddress address = Dns.GetHostAddresses(args[0]).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            Session session = new Session(new IPEndPoint(address, int.Parse(args[1])), new User(args[2], args[3]));

            ManualResetEvent closed = new ManualResetEvent(false);
            int exitCode = 0;
            session.LoginManager.LoginCompleted += (sender, e) =>
            {
                Console.WriteLine("登录: {0}", e.Msg);
                if (e.Ret != 0)
                {
                    exitCode = 1;
                    closed.Set();
                }
            };
            // 登录前的关闭由LoginCompleted报告失败
            session.Closed += (sender, e) =>
            {
                if (session.LoginManager.IsLogined)
                {
                    closed.Set();
                }
            };
            session.Error += (sender, e) =>
            {
                Console.WriteLine("连接错误: {0}", e.Exception.Message);
                if (!session.IsConnected)
                {
                    exitCode = 1;
                    closed.Set();
                }
            };
            session.Open();
            closed.WaitOne();
            Console.WriteLine("连接已关闭");
            return exitCode;
        }
    }
}
