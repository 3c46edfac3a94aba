using System;
using System.IO;
using System.Linq;
using System.Threading;
using SocketClient;
using SocketClient.Cmd.Msg;
using SocketClient.Event;
using SocketClient.Packet.In;
using SocketServer;
using Xunit;

namespace InfoScan.Tests
{
    /// <summary>
    /// Two sessions, alice and bob, logged in to the stand-in server started for each test.
    /// </summary>
    public sealed class MessageTests : IDisposable
    {
        private readonly Server server = SocketTests.StartServer();
        private readonly Session alice;
        private readonly Session bob;

        public MessageTests()
        {
            StatusEventArgs result;
            alice = SocketTests.Login(server, "alice", "pa", out result);
            bob = SocketTests.Login(server, "bob", "pb", out result);
            Assert.Equal(0, result.Ret);
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Subscribes, runs the action and waits for the first event.
        /// </summary>
        private static T Wait<T>(Action<EventHandler<T>> subscribe, Action act)
        {
            T got = default(T);
            var done = new ManualResetEvent(false);
            subscribe((s, e) => { got = e; done.Set(); });
            act();
            Assert.True(done.WaitOne(15000), "event not raised");
            return got;
        }

        [Fact]
        public void TextReachesTheOtherUserAndComesBackAsReceipt()
        {
            var receipt = new ManualResetEvent(false);
            alice.MessageManager.ReceiveMessage += (s, e) => receipt.Set();
            var text = Wait<MessageEventArgs<TextMessage>>(h => bob.MessageManager.ReceiveTextMessageCompleted += h,
                () => alice.MessageManager.SendTextMessage(bob.User.Userid, alice, "你好, bob"));
            Assert.Equal("你好, bob", text.InMessage.Msg);
            Assert.Equal(alice.User.Userid, text.InMessage.InPacket.Sender);
            Assert.True(receipt.WaitOne(15000));
        }

        [Fact]
        public void FileOfSeveralChunksLandsWholeAndIsNotSentAgain()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            byte[] data = new byte[25000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(source, data);
            try
            {
                var saved = new ManualResetEvent(false);
                bob.MessageManager.ReceiveFileMessageCompleted += (s, e) =>
                {
                    if (e.InMessage.FileCommand == FileCommand.ResponseFileBody && File.Exists(Path.Combine(dir, Path.GetFileName(source))))
                        saved.Set();
                };
                Wait<EventArgs>(h => alice.MessageManager.SendFileCompleted += (s, e) => h(s, e),
                    () => alice.MessageManager.SendFileMessage(bob.User.Userid, alice, source, dir));
                Assert.True(saved.WaitOne(15000));
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, Path.GetFileName(source))));

                int bodies = 0;
                alice.MessageManager.ReceiveFileMessageCompleted += (s, e) => { if (e.InMessage.FileCommand == FileCommand.FileBody) bodies++; };
                var answer = Wait<MessageEventArgs<FileMessage>>(h => alice.MessageManager.ReceiveFileMessageCompleted += (s, e) => { if (e.InMessage.FileCommand == FileCommand.ResponseFileHeader) h(s, e); },
                    () => alice.MessageManager.SendFileMessage(bob.User.Userid, alice, source, dir));
                Assert.Equal(FileState.Exists, answer.InMessage.FileEntity.FileState);
                Thread.Sleep(300);
                Assert.Equal(0, bodies);
            }
            finally
            {
                File.Delete(source);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TaskProgressAndCallbackReachTheOtherUser()
        {
            var progress = Wait<MessageEventArgs<TaskMessage>>(h => bob.MessageManager.ReceiveTaskProgress += h,
                () => alice.MessageManager.SendTaskProgressMessage(alice, bob.User.Userid, "task-1", TaskStatus.Running, 42));
            Assert.Equal("task-1", progress.InMessage.Progress.Id);
            Assert.Equal(TaskStatus.Running, progress.InMessage.Progress.Status);
            Assert.Equal(42, progress.InMessage.Progress.Progress);

            var callback = Wait<MessageEventArgs<TaskMessage>>(h => bob.MessageManager.ReceiveTaskCallback += h,
                () => alice.MessageManager.SendTaskCallbackMessage(alice, bob.User.Userid, "task-2", new byte[] { 5, 6 }));
            Assert.Equal("task-2", callback.InMessage.Callback.Id);
            Assert.Equal(new byte[] { 5, 6 }, callback.InMessage.Callback.Body);
        }

        [Fact]
        public void UserListInfoAndStatus()
        {
            var list = Wait<PacketEventArgs<UserReplyPacket>>(h => alice.UserManager.ReceiveUserListCompleted += h, () => alice.UserManager.LoadUserList(alice));
            Assert.Equal(new[] { "alice", "bob" }, list.Packet.Users.Select(u => u.Username).OrderBy(n => n));

            var info = Wait<PacketEventArgs<UserReplyPacket>>(h => alice.UserManager.ReceiveUserInfoCompleted += h, () => alice.UserManager.LoadUserInfo(alice));
            Assert.Equal(alice.User.Userid, info.Packet.Users.Single().Userid);

            StatusEventArgs result;
            var status = Wait<PacketEventArgs<UserReplyPacket>>(h => alice.UserManager.ReceiveUserStatusCompleted += (s, e) => { if (e.Packet.Users[0].Username == "carol") h(s, e); }, () => SocketTests.Login(server, "carol", "pc", out result));
            Assert.Equal("carol", status.Packet.Users.Single().Username);
            Assert.Equal(UserStatus.Online, status.Packet.Users.Single().UserStatus);
        }
    }
}
