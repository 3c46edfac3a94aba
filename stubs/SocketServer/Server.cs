// Stand-in for the InfoScan server (not rebuilt): listens on 127.0.0.1, answers the login
// handshake for the accounts given as name:password, relays Message packets from sender to
// receiver (re-encrypted with the receiver's session key), answers User requests with the
// logged-in users and tells them when another account logs in or out. Every packet is read and
// written with the SocketClient library's own packet classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SocketClient;
using SocketClient.Cmd;
using User = SocketClient.User;
using SocketClient.Filter;
using SocketClient.Packet;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;

namespace SocketServer
{
    public class Server
    {
        private readonly TcpListener listener;
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        private readonly Dictionary<string, uint> ids = new Dictionary<string, uint>();
        private readonly List<Connection> connections = new List<Connection>();

        /// <summary>
        /// accounts are name:password; each gets a user id, 1 for the first.
        /// </summary>
        public Server(int port, IEnumerable<string> accounts)
        {
            foreach (string account in accounts)
            {
                int colon = account.IndexOf(':');
                passwords[account.Substring(0, colon)] = account.Substring(colon + 1);
                ids[account.Substring(0, colon)] = (uint)ids.Count + 1;
            }
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("SocketServer <port> <name:password>...");
                return;
            }
            Server server = new Server(int.Parse(args[0]), args.Skip(1));
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:{0}", server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            foreach (Connection c in Connected(c => true))
            {
                c.Client.Close();
            }
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Connection c = new Connection(client);
                lock (connections)
                {
                    connections.Add(c);
                }
                new Thread(() => Receive(c)) { IsBackground = true }.Start();
            }
        }

        private List<Connection> Connected(Func<Connection, bool> match)
        {
            lock (connections)
            {
                return connections.Where(match).ToList();
            }
        }

        private void Receive(Connection c)
        {
            byte[] buffer = new byte[8192];
            try
            {
                int length;
                while (c.Open && (length = c.Client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                {
                    int offset = 0;
                    while (c.Open)
                    {
                        int fetchNum, restNum;
                        Request request = c.Filter.FilterRequest(buffer, offset, length, true, out fetchNum, out restNum);
                        if (request != null)
                        {
                            Handle(c, request);
                        }
                        if (fetchNum <= 0)
                        {
                            break;
                        }
                        offset += length - fetchNum;
                        length = fetchNum;
                    }
                }
            }
            catch (Exception)
            {
            }
            Close(c);
        }

        private void Close(Connection c)
        {
            c.Open = false;
            c.Client.Close();
            lock (connections)
            {
                if (!connections.Remove(c))
                {
                    return;
                }
            }
            if (c.Logined)
            {
                c.User.UserStatus = UserStatus.Offline;
                SendStatus(c);
            }
        }

        private static byte[] RandomBytes()
        {
            byte[] data = new byte[16];
            SocketUtil.Random.NextBytes(data);
            return data;
        }

        private static bool Same(byte[] a, byte[] b)
        {
            return a != null && b != null && a.SequenceEqual(b);
        }

        private void Handle(Connection c, Request request)
        {
            User user = c.User;
            BasicInPacket packet = BaseCommand.CreatePacket(request, user ?? new User(null, null));
            bool ok = packet != null && packet.PacketState == PacketState.Normal
                && (user != null || request.Command == Command.LoginTouch)
                && (c.Logined || request.Command < Command.User);
            if (ok)
            {
                switch (request.Command)
                {
                    case Command.LoginTouch:
                        ok = Touch(c, (LoginTouchReplyPacket)packet);
                        break;
                    case Command.LoginRequestToken:
                        if (!(ok = Same(((LoginRequestTokenReplyPacket)packet).ServerTouchToken, user.ServerTouchToken)))
                            break;
                        user.ServerRequestToken = RandomBytes();
                        Reply(c, new LoginRequestTokenPacket(request.Sequence, user));
                        break;
                    case Command.LoginVerifyUser:
                        LoginVerifyUserReplyPacket verify = (LoginVerifyUserReplyPacket)packet;
                        if (!(ok = verify.Username == user.Username && Same(verify.ServerRequestToken, user.ServerRequestToken)))
                            break;
                        user.ServerVerifyUserToken = RandomBytes();
                        user.ServerVerifyUserToken2 = RandomBytes();
                        user.ServerVerifyUserToken3 = RandomBytes();
                        user.ServerVerifyUserKey = RandomBytes();
                        user.ServerVerifyUserKey2 = RandomBytes();
                        Reply(c, new LoginVerifyUserPacket(request.Sequence, user) { VerifyUser = VerifyUser.Normal });
                        break;
                    case Command.LoginVerifyToken:
                        LoginVerifyTokenReplyPacket token = (LoginVerifyTokenReplyPacket)packet;
                        if (!(ok = Same(token.ServerVerifyUserToken3, user.ServerVerifyUserToken3) && Same(token.ServerVerifyUserToken, user.ServerVerifyUserToken)))
                            break;
                        user.ServerVerifyTokenKey = RandomBytes();
                        user.ServerVerifyTokenKey2 = RandomBytes();
                        user.ServerVerifyTokenKey3 = RandomBytes();
                        user.ServerVerifyTokenToken = RandomBytes();
                        user.ServerVerifyTokenToken2 = RandomBytes();
                        user.ServerVerifyTokenToken3 = RandomBytes();
                        Reply(c, new LoginVerifyTokenPacket(request.Sequence, user));
                        break;
                    case Command.LoginRequestSessionKey:
                        if (!(ok = Same(((LoginRequestSessionReplyPacket)packet).ServerVerifyTokenToken, user.ServerVerifyTokenToken)))
                            break;
                        user.Userid = ids[user.Username];
                        user.ServerSessionKey = RandomBytes();
                        user.UserStatus = UserStatus.Online;
                        c.Logined = true;
                        SendStatus(c);
                        Reply(c, new LoginRequestSessionPacket(request.Sequence, user));
                        break;
                    case Command.Message:
                        Relay(request, (MessageReplyPacket)packet);
                        break;
                    case Command.User:
                        UserCommand command = ((UserReplyPacket)packet).UserCommand;
                        List<User> users = command == UserCommand.UserInfo ? new List<User> { user } : Connected(o => o.Logined).Select(o => o.User).ToList();
                        c.Send(new UserPacket(0, user.Userid, user) { UserCommand = command, Users = users });
                        break;
                }
            }
            if (!ok)
            {
                Close(c);
            }
        }

        /// <summary>
        /// An unknown account is refused by closing the connection.
        /// </summary>
        private bool Touch(Connection c, LoginTouchReplyPacket touch)
        {
            string password;
            if (touch.Username == null || !passwords.TryGetValue(touch.Username, out password))
            {
                return false;
            }
            c.User = new User(touch.Username, password);
            c.User.LoginDate = BitConverter.GetBytes(DateTime.Now.ToBinary());
            c.User.LoginIp = ((IPEndPoint)c.Client.Client.RemoteEndPoint).Address.GetAddressBytes();
            c.User.ServerTouchToken = RandomBytes();
            Reply(c, new LoginTouchPacket(touch.Sequence, c.User));
            return true;
        }

        private static void Reply(Connection c, BasicOutPacket packet)
        {
            packet.PacketType = PacketType.Response;
            c.Send(packet);
        }

        /// <summary>
        /// A message goes to its receiver; a receipt (receiver 0) back to the sender it names.
        /// </summary>
        private void Relay(Request request, MessageReplyPacket message)
        {
            uint target = request.Receiver != 0 ? request.Receiver : request.Sender;
            foreach (Connection o in Connected(o => o.Logined && o.User.Userid == target))
            {
                o.Send(new MessagePacket(request.Sender, request.Receiver, request.Sequence, o.User) { MessageBody = message.MessageBody });
            }
        }

        private void SendStatus(Connection c)
        {
            foreach (Connection o in Connected(o => o.Logined && o != c))
            {
                o.Send(new UserPacket(0, o.User.Userid, o.User) { UserCommand = UserCommand.UserStatus, Users = new List<User> { c.User } });
            }
        }

        private class Connection
        {
            public Connection(TcpClient client)
            {
                Client = client;
                Filter = new FixedReceiveFilter();
                Open = true;
            }

            public TcpClient Client { get; private set; }
            public FixedReceiveFilter Filter { get; private set; }
            public User User { get; set; }
            public bool Open { get; set; }
            public bool Logined { get; set; }

            public void Send(BasicOutPacket packet)
            {
                ByteBuffer buf = new ByteBuffer();
                packet.PutFill(buf);
                byte[] data = buf.ToByteArray();
                lock (this)
                {
                    try
                    {
                        Client.GetStream().Write(data, 0, data.Length);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
