using SocketClient.Manager;
using SocketClient.Event;
using SocketClient.Packet.In;

namespace SocketClient.Cmd.Msg
{
    /// <summary>
    /// 文件消息：收到文件头就回复并按块请求文件体，收到文件体请求就回复那一块
    /// </summary>
    public class FileMessage : BaseMessage
    {
        public FileMessage(Session session, MessageReplyPacket inPacket, ByteBuffer buf)
            : base(session, inPacket, buf)
        {
        }

        public FileCommand FileCommand { get; private set; }

        public FileEntity FileEntity { get; private set; }

        protected override void ParseMessageBody(ByteBuffer buf)
        {
            FileCommand = (FileCommand)buf.Get();
            FileEntity = Session.MessageManager.ParseFile(FileCommand, buf);
        }

        protected override void ProcessMessage()
        {
            MessageManager manager = Session.MessageManager;
            manager.OnReceiveFileMessageCompleted(new MessageEventArgs<FileMessage>(this));
            switch (FileCommand)
            {
                case FileCommand.FileHeader:
                    manager.ResponseFileHeader(InPacket, this);
                    if (FileEntity.FileState == FileState.UnExists)
                    {
                        manager.SendFileBody(InPacket.Sender, Session, FileEntity.FileId);
                    }
                    break;
                case FileCommand.FileBody:
                    manager.ResponseFileBody(InPacket, this);
                    break;
                case FileCommand.ResponseFileBody:
                    manager.SendFileBody(InPacket.Sender, Session, FileEntity.FileId);
                    break;
            }
        }
    }
}
