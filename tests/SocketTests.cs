using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using SocketClient;
using SocketClient.Cmd;
using User = SocketClient.User;
using SocketClient.Event;
using SocketClient.Filter;
using SocketClient.Packet;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;
using SocketServer;
using Xunit;

namespace InfoScan.Tests
{
    public class SocketTests
    {
        /// <summary>
        /// Opens a session on the server and waits for the login to end.
        /// </summary>
        public static Session Login(Server server, string name, string password, out StatusEventArgs result)
        {
            var session = new Session(new IPEndPoint(IPAddress.Loopback, server.Port), new User(name, password));
            var done = new ManualResetEvent(false);
            StatusEventArgs status = null;
            session.LoginManager.LoginCompleted += (s, e) => { status = e; done.Set(); };
            session.Open();
            Assert.True(done.WaitOne(15000), "login did not end");
            result = status;
            return session;
        }

        public static Server StartServer()
        {
            var server = new Server(0, new[] { "alice:pa", "bob:pb", "carol:pc" });
            server.Start();
            return server;
        }

        private static byte[] Bytes(BasicOutPacket packet)
        {
            var buf = new ByteBuffer();
            packet.PutFill(buf);
            return buf.ToByteArray();
        }

        [Fact]
        public void LoginSucceedsAgainstTheStandInServer()
        {
            Server server = StartServer();
            try
            {
                StatusEventArgs result;
                Session session = Login(server, "bob", "pb", out result);
                Assert.Equal(0, result.Ret);
                Assert.True(session.LoginManager.IsLogined);
                Assert.Equal(2u, session.User.Userid);
                Assert.Equal(16, session.User.ServerSessionKey.Length);
                Assert.Equal(WebSocketState.Open, session.State);
                Assert.Equal(new byte[] { 127, 0, 0, 1 }, session.User.LoginIp);
                session.Close();
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WrongPasswordEndsInFailure()
        {
            Server server = StartServer();
            try
            {
                StatusEventArgs wrong;
                Session a = Login(server, "alice", "bad", out wrong);
                Assert.NotEqual(0, wrong.Ret);
                Assert.False(a.LoginManager.IsLogined);
                Assert.Null(a.User.ServerSessionKey);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void PacketOpensOnlyUnderItsSessionKey()
        {
            var sender = new User("a", "x") { ServerSessionKey = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray() };
            var other = new User("b", "y") { ServerSessionKey = new byte[16] };
            byte[] data = Bytes(new MessagePacket(1, 2, sender) { MessageBody = new byte[] { 9, 8, 7 } });
            int fetchNum, restNum;
            Request request = new FixedReceiveFilter().FilterRequest(data, 0, data.Length, true, out fetchNum, out restNum);

            var good = (MessageReplyPacket)BaseCommand.CreatePacket(request, sender);
            Assert.Equal(PacketState.Normal, good.PacketState);
            Assert.Equal(new byte[] { 9, 8, 7 }, good.MessageBody);
            // under a wrong key the padding check passes now and then, so only the body is sure to differ
            Assert.NotEqual(new byte[] { 9, 8, 7 }, ((MessageReplyPacket)BaseCommand.CreatePacket(request, other)).MessageBody);
        }

        [Fact]
        public void ResentReplyIsProcessedOnceAndClearsTheResendQueue()
        {
            var user = new User("alice", "pa") { ServerTouchToken = new byte[16], LoginDate = new byte[8], LoginIp = new byte[4] };
            var session = new Session(new IPEndPoint(IPAddress.Loopback, 1), user);
            var sent = new List<Command>();
            session.SendPacketSuccessed += (s, e) => sent.Add(e.Packet.Command);
            var request = new LoginRequestTokenPacket(user);
            session.SendPacket(request, true);

            var serverUser = new User("alice", "pa") { ServerRequestToken = new byte[] { 1, 2, 3 } };
            byte[] reply = Bytes(new LoginRequestTokenPacket(request.Sequence, serverUser) { PacketType = PacketType.Response });
            session.ProcessRequest(reply, 0, reply.Length);
            session.ProcessRequest(reply, 0, reply.Length);

            Assert.Equal(new byte[] { 1, 2, 3 }, user.ServerRequestToken);
            Assert.Equal(new[] { Command.LoginRequestToken, Command.LoginVerifyUser }, sent.ToArray());
            // only the next step's request is left waiting for its reply
            Assert.Equal(1, session.ResendTrigger.Count);
        }
    }
}
