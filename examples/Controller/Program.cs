using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using SocketClient;

namespace Controller
{
    /// <summary>
    /// Example: logs in, sends a collect task (XML from a file) to the agent account named on the
    /// command line and prints the progress it gets back until the task ends.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 6)
            {
                Console.WriteLine("Controller <host> <port> <account> <password> <agent account> <task file>");
                return 1;
            }
            IPAddress address = Dns.GetHostAddresses(args[0]).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            Session session = new Session(new IPEndPoint(address, int.Parse(args[1])), new User(args[2], args[3]));
            byte[] task = File.ReadAllBytes(args[5]);
            ManualResetEvent ended = new ManualResetEvent(false);
            int exitCode = 1;

            session.LoginManager.LoginCompleted += (s, e) =>
            {
                Console.WriteLine("login: {0}", e.Msg);
                if (e.Ret == 0)
                    session.UserManager.LoadUserList(session);
                else
                    ended.Set();
            };
            session.UserManager.ReceiveUserListCompleted += (s, e) =>
            {
                User agent = e.Packet.Users.FirstOrDefault(u => u.Username == args[4]);
                if (agent == null)
                {
                    Console.WriteLine("{0} is not logged in", args[4]);
                    ended.Set();
                    return;
                }
                string id = Guid.NewGuid().ToString("N");
                Console.WriteLine("task {0} sent to {1}", id, agent.Username);
                session.MessageManager.SendTaskMessage(session, agent.Userid, id, "CollectTask.Collect, CollectTask", task);
            };
            session.MessageManager.ReceiveTaskProgress += (s, e) =>
            {
                var progress = e.InMessage.Progress;
                Console.WriteLine("task {0}: {1} {2}%", progress.Id, progress.Status, progress.Progress);
                if (progress.Status != TaskStatus.Running)
                {
                    exitCode = progress.Status == TaskStatus.Finished ? 0 : 1;
                    ended.Set();
                }
            };
            session.Closed += (s, e) => ended.Set();
            session.Open();
            ended.WaitOne();
            session.Close();
            return exitCode;
        }
    }
}
