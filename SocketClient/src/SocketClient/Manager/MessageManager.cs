/*
 * Builds, sends and decodes the bodies carried inside MessagePacket, and runs a block-by-block
 * file transfer between two users. Each outgoing body starts with a ushort MessageType and a
 * one-byte sub-command, followed by length-prefixed fields, and goes out through SendMessage with
 * the session user as sender. For a file, the sender registers the entity in SendFileHash and
 * sends a header. The receiver stores its own entity in ReceiveFileHash, replies with its file
 * state, then requests blocks by index. The sender answers each request with that block's data,
 * and the On* methods raise events once other code has parsed an incoming message.
 */
using System;
using System.IO;
using SocketClient;
using SocketClient.Cmd;
using SocketClient.Cmd.Msg;
using SocketClient.Event;
using SocketClient.Packet.In;
using SocketClient.Packet.Out;

namespace SocketClient.Manager
{
	public class MessageManager
	{
        
		public event EventHandler<MessageEventArgs<TaskMessage>> ReceiveTaskProgress;
        /// <summary>
        /// Each On* method raises its event only when a handler is attached; with none, the message
        /// goes unreported.
        /// </summary>
        internal void OnReceiveTaskProgress(MessageEventArgs<TaskMessage> e)
        {
            if (this.ReceiveTaskProgress != null)
                this.ReceiveTaskProgress(this, e);
        }

        public event EventHandler<MessageEventArgs<TaskMessage>> ReceiveTaskCallback;
        internal void OnReceiveTaskCallback(MessageEventArgs<TaskMessage> e)
        {
            if (this.ReceiveTaskCallback != null)
                this.ReceiveTaskCallback(this, e);
        }
        
		public event EventHandler<PacketEventArgs<MessageReplyPacket>> ReceiveMessage;
        internal void OnReceiveMessage(PacketEventArgs<MessageReplyPacket> e)
        {
            if (this.ReceiveMessage != null)
                this.ReceiveMessage(this, e); 
        }

		public event EventHandler<MessageEventArgs<TextMessage>> ReceiveTextMessageCompleted;
        internal void OnReceiveTextMessageCompleted(MessageEventArgs<TextMessage> e)
        {
            if (this.ReceiveTextMessageCompleted != null)
                this.ReceiveTextMessageCompleted(this, e); 
        }     

		public event EventHandler<MessageEventArgs<FileMessage>> ReceiveFileMessageCompleted;
        internal void OnReceiveFileMessageCompleted(MessageEventArgs<FileMessage> e)
        {
            // Only ResponseFileBody messages carry block data, and that data is appended to the
            // stored receiving entity before handlers run, so they see the block already saved.
            if (e.InMessage.FileCommand == FileCommand.ResponseFileBody)
            {
                this.SaveFile(e.InMessage.FileEntity.FileId, e.InMessage.FileEntity.FileData.ToArrayData());
            }

            if (this.ReceiveFileMessageCompleted != null)
                this.ReceiveFileMessageCompleted(this, e);
        }

        public event EventHandler SendFileCompleted;
        internal void OnSendFileCompleted(EventArgs e)
        {
            if (this.SendFileCompleted != null)
                this.SendFileCompleted(this, e);
        }

        /// <summary>
        /// Outgoing files keyed by FileId; ResponseFileBody looks up the requested file here.
        /// </summary>
        public Hash<FileEntity> SendFileHash { get; private set; }
        /// <summary>
        /// Incoming files keyed by FileId; SendFileBody reads the next block index from here and
        /// SaveFile appends data here.
        /// </summary>
        public Hash<FileEntity> ReceiveFileHash { get; private set; }

        public MessageManager()
        {
            this.SendFileHash = new Hash<FileEntity>();
            this.ReceiveFileHash = new Hash<FileEntity>();
        }

        public void SendTextMessage(uint receiver, Session session, string text)
        {
            // Null or empty text sends nothing.
            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            byte[] textData = SocketUtil.GetByteArray(text);
            // Body layout: ushort MessageType.Text, byte TextCommand.Char, int byte length, then
            // the encoded text.
            ByteBuffer buf = new ByteBuffer();
            buf.PutUShort((ushort)MessageType.Text);
            buf.Put((byte)TextCommand.Char);
            buf.PutInt(textData.Length);
            buf.Put(textData);
            this.SendMessage(receiver, session, buf.ToByteArray());
        }

        public void SendFileMessage(uint receiver, Session session, string filePath, string fileDirectory)
        {
            // A missing path sends nothing and registers nothing.
            if (!File.Exists(filePath))
            {
                return;
            }

            FileEntity file = this.GetFileEntity(filePath, fileDirectory);
            if (file == null)
            {
                return;
            }

            // The file is registered before the header goes out, so the later block requests can
            // find it. GetFileEntity gives it a new GUID on each call, so sending the same path
            // twice makes two entries.
            this.SendFileHash.AddHash(file.FileId, file);
            this.SendMessage(receiver, session, this.GetFileBytes(file, FileCommand.FileHeader));
        }

        /// <summary>
        /// Sends a block request for file.Index without checking ReceiveFileHash or advancing the
        /// index, unlike SendFileBody.
        /// </summary>
        public void SendFileMessage(uint receiver, Session session, FileEntity file)
        {
            if (file == null)
            {
                return;
            }
            this.SendMessage(receiver, session, this.GetFileBytes(file, FileCommand.FileBody));
        }
     
        public void SendFileBody(uint receiver, Session session, string fileid)
        {
            FileEntity file = this.ReceiveFileHash.GetHashValue(fileid);
            if (file == null)
            {
                return;
            }
            // Index at or past Total means every block has been requested; with Total 3, requests
            // go out for 0, 1 and 2 and then stop.
            if (file.Index >= file.Total)
            {
                return;
            }
            this.SendMessage(receiver, session, this.GetFileBytes(file, FileCommand.FileBody));
            // The index advances after sending, so the next call asks for the following block and
            // SaveFile sees Index already past the block that arrives.
            file.Index++;
        }

        public void ResponseFileHeader(MessageReplyPacket inPacket, FileMessage fileMessage)
        {
            if (fileMessage == null || fileMessage.FileEntity == null)
            {
                return;
            }
            // Starts the empty buffer that SaveFile fills block by block.
            fileMessage.FileEntity.FileData = new ArraySegmentList<byte>();
            // The state from GetFileState is what the reply below carries back to the sender.
            fileMessage.FileEntity.FileState = fileMessage.FileEntity.GetFileState();
            // A repeated header for the same id keeps the entity already stored, with its Index
            // and data.
            if (!this.ReceiveFileHash.IsExists(fileMessage.FileEntity.FileId))
            {
                this.ReceiveFileHash.AddHash(fileMessage.FileEntity.FileId, fileMessage.FileEntity);
            }
            // The reply goes to whoever sent the header.
            this.SendMessage(inPacket.Sender, fileMessage.Session, this.GetFileBytes(fileMessage.FileEntity, FileCommand.ResponseFileHeader));
        }

        public void ResponseFileBody(MessageReplyPacket inPacket, FileMessage fileMessage)
        {
            if (fileMessage == null || fileMessage.FileEntity == null)
            {
                return;
            }
            // The requester's Index is copied onto the stored entity and picks which block GetData
            // returns.
            FileEntity file = this.SendFileHash.GetHashValue(fileMessage.FileEntity.FileId);
            file.Index = fileMessage.FileEntity.Index;
            this.SendMessage(inPacket.Sender, fileMessage.Session, this.GetFileBytes(file, FileCommand.ResponseFileBody));
            // Completion fires after sending the block at index Total - 1, which is index 2 for
            // Total 3, regardless of the order in which the earlier blocks were requested.
            if (file.Index == file.Total - 1)
            {
                this.OnSendFileCompleted(new EventArgs());
            }
        }

        /// <summary>
        /// Writes the command byte, then, when a file is given, its id, directory and MD5 text each
        /// as an int length plus bytes. An empty directory or hash is written as length 0 with no
        /// bytes, and ParseHeader leaves such a field unset.
        /// </summary>
        private void PutHeader(ByteBuffer buf, FileCommand fileCommand, FileEntity file)
        {
            buf.Put((byte)fileCommand); 
            if (file != null)
            {
                byte[] fileidData = SocketUtil.GetByteArray(file.FileId);
                buf.PutInt(fileidData.Length);
                buf.Put(fileidData);
                if (String.IsNullOrEmpty(file.FileDirectory))
                {
                    buf.PutInt(0);
                }
                else
                {
                    byte[] fileDirectoryData = SocketUtil.GetByteArray(file.FileDirectory);
                    buf.PutInt(fileDirectoryData.Length);
                    buf.Put(fileDirectoryData);
                }
                if (String.IsNullOrEmpty(file.FileMd5Hash))
                {
                    buf.PutInt(0);
                }
                else
                {
                    byte[] fileMd5Data = SocketUtil.GetByteArray(file.FileMd5Hash);
                    buf.PutInt(fileMd5Data.Length);
                    buf.Put(fileMd5Data);
                }
            }
        }

        /// <summary>
        /// Common layout is ushort MessageType.File plus the header, then the part chosen by the
        /// command; a command outside the four cases adds nothing after the header.
        /// </summary>
        private byte[] GetFileBytes(FileEntity file, FileCommand command)
        {
            ByteBuffer buf = new ByteBuffer();
            buf.PutUShort((ushort)MessageType.File);
            this.PutHeader(buf, command, file);
            switch (command)
            {
                case FileCommand.FileHeader:
                    this.PutFileHeader(file, buf);
                    break;
                case FileCommand.FileBody:
                    this.PutFileBody(file, buf);
                    break;
                case FileCommand.ResponseFileHeader:
                    this.PutResponseFileHeader(file, buf);
                    break;
                case FileCommand.ResponseFileBody:
                    this.PutResponseFileBody(file, buf);
                    break;
            }
            return buf.ToByteArray();
        }

        /// <summary>
        /// Name and type go out as length-prefixed text followed by the block count, in the order
        /// ParseFileHeader reads them.
        /// </summary>
        private void PutFileHeader(FileEntity file, ByteBuffer buf)
        {
            byte[] fileNameData = SocketUtil.GetByteArray(file.FileName);
            buf.PutInt(fileNameData.Length);
            buf.Put(fileNameData);
            byte[] fileTypeData = SocketUtil.GetByteArray(file.FileType);
            buf.PutInt(fileTypeData.Length);
            buf.Put(fileTypeData);
            buf.PutInt(file.Total);
        }

        /// <summary>
        /// The reply to a header is a single state byte after the common header.
        /// </summary>
        private void PutResponseFileHeader(FileEntity file, ByteBuffer buf)
        {
            buf.Put((byte)file.FileState);
        }

        /// <summary>
        /// A block request carries only the wanted block index.
        /// </summary>
        private void PutFileBody(FileEntity file, ByteBuffer buf)
        {
            buf.PutInt(file.Index);
        }

        private void PutResponseFileBody(FileEntity file, ByteBuffer buf)
        {
            // Null or empty block data is written as length 0; ParseResponseFileBody then reads no
            // bytes and leaves FileData unset.
            byte[] fileData = file.GetData();
            if (fileData == null || fileData.Length == 0)
            {
                buf.PutInt(0);
                return;
            }
            buf.PutInt(fileData.Length);
            buf.Put(fileData);
        }

        /// <summary>
        /// Inverse of GetFileBytes. It reads the id length first, so the caller must already have
        /// consumed the MessageType and command byte; the returned entity is new and holds only the
        /// fields that command carried.
        /// </summary>
        public FileEntity ParseFile(FileCommand command, ByteBuffer buf)
        {
            FileEntity file = new FileEntity();
            this.ParseHeader(buf, file);
            switch (command)
            {
                case FileCommand.FileHeader:
                    this.ParseFileHeader(buf, file);
                    break;
                case FileCommand.FileBody:
                    this.ParseFileBody(buf, file);
                    break;
                case FileCommand.ResponseFileHeader:
                    this.ParseResponseFileHeader(buf, file);
                    break;
                case FileCommand.ResponseFileBody:
                    this.ParseResponseFileBody(buf, file);
                    break;
            }
            return file;
        }


        private void ParseHeader(ByteBuffer buf, FileEntity file)
        {
            // The id is always read. Directory and hash below are read only when their length is
            // positive, matching the zero lengths PutHeader writes.
            int len = buf.GetInt();
            file.FileId = SocketUtil.GetString(buf.GetByteArray(len));
           
            int dirlen = buf.GetInt();
            if (dirlen > 0)
            {
               file.FileDirectory = SocketUtil.GetString(buf.GetByteArray(dirlen));
            }
            
            int dlen = buf.GetInt();
            if (dlen > 0)
            {
                file.FileMd5Hash = SocketUtil.GetString(buf.GetByteArray(dlen));        
            }
        }

        private void ParseFileHeader(ByteBuffer buf, FileEntity file)
        {
            int len = buf.GetInt();
            file.FileName = SocketUtil.GetString(buf.GetByteArray(len));

            len = buf.GetInt();
            file.FileType = SocketUtil.GetString(buf.GetByteArray(len));
            file.Total = buf.GetInt();
        }

        private void ParseResponseFileHeader(ByteBuffer buf, FileEntity file)
        {
            file.FileState = (FileState)buf.Get();
        }

        private void ParseFileBody(ByteBuffer buf, FileEntity file)
        {
            file.Index = buf.GetInt();
        }

        private void ParseResponseFileBody(ByteBuffer buf, FileEntity file)
        {
            // Copies the block into a fresh segment list, so the parsed entity holds only this one
            // block.
            int len = buf.GetInt();
            if (len > 0)
            {
                byte[] data = buf.GetByteArray(len);
                file.FileData = new ArraySegmentList<byte>();
                file.FileData.AddSegment(data, 0, data.Length);
            }
        }

        private FileEntity ParseFileHeader(byte[] header)
        {
            FileEntity file = new FileEntity();
            ByteBuffer buf = new ByteBuffer();
            int len1 = buf.GetInt();
            file.FileName = SocketUtil.GetString(buf.GetByteArray(len1));
            int len2 = buf.GetInt();
            file.FileType = SocketUtil.GetString(buf.GetByteArray(len2));
            return file;
        }

        /// <summary>
        /// Builds an outgoing entity from a path on disk: new GUID id, name, type and MD5 from
        /// SocketUtil, state UnExists, Index 0 and empty data.
        /// </summary>
        public FileEntity GetFileEntity(string filePath, string fileDirectory)
        {
            FileEntity file = new FileEntity();
            file.FileId = SocketUtil.GetGuid();
            file.FileDirectory = fileDirectory;//目录路径
            file.FileName = SocketUtil.GetFileName(filePath);
            file.FileType = SocketUtil.GetFileType(filePath);
            file.FileMd5Hash = SocketUtil.GetMD5HashFromFile(filePath);
            file.FileState = FileState.UnExists;
            file.FilePath = filePath;//文件路径
            file.FileData = new ArraySegmentList<byte>();
            file.Index = 0;
            file.FileSize = SocketUtil.GetFileSize(file.FilePath);
            // Block count rounded up: with integer sizes, a file of exactly BlockSize gives 1
            // block, BlockSize + 1 gives 2, and size 0 gives 1, because C# truncates -1 /
            // BlockSize to 0.
            file.Total = Convert.ToInt32((file.FileSize- 1) / FileEntity.BlockSize + 1);
            return file;
        }

        /// <summary>
        /// Same as the overload above, but keeps the given id instead of making a new GUID, so the
        /// entity can match an id the other side already uses.
        /// </summary>
        public FileEntity GetFileEntity(string filePath, string fileId, string fileDirectory)
        {
            FileEntity file = new FileEntity();
            file.FileId = fileId;
            file.FileDirectory = fileDirectory;//目录路径
            file.FileName = SocketUtil.GetFileName(filePath);
            file.FileType = SocketUtil.GetFileType(filePath);
            file.FileMd5Hash = SocketUtil.GetMD5HashFromFile(filePath);
            file.FileState = FileState.UnExists;
            file.FilePath = filePath;//文件路径
            file.FileData = new ArraySegmentList<byte>();
            file.Index = 0;
            file.FileSize = SocketUtil.GetFileSize(file.FilePath);
            file.Total = Convert.ToInt32((file.FileSize - 1) / FileEntity.BlockSize + 1);
            return file;
        }

        public void SendTaskMessage(Session session, uint receiver, string id, string belong, byte[] paraments)
        {
            TaskInstruction task = new TaskInstruction(id, belong, paraments);
            
            // Task bodies share the prefix ushort MessageType.Task plus a TaskCommand byte;
            // TaskInstruction writes the id, belong and parameters after it.
            ByteBuffer buf = new ByteBuffer();
            buf.PutUShort((ushort)MessageType.Task);
            buf.Put((byte)TaskCommand.Instruction);
            task.PutBody(buf);
            this.SendMessage(receiver, session, buf.ToByteArray());
        }

        public void SendTaskCallbackMessage(Session session, uint receiver, string id, byte[] body)
        {
            TaskCallback callback = new TaskCallback(id, body);
            
            // Same prefix with TaskCommand.Callback; TaskCallback writes the id and body.
            ByteBuffer buf = new ByteBuffer();
            buf.PutUShort((ushort)MessageType.Task);
            buf.Put((byte)TaskCommand.Callback);
            callback.PutBody(buf);
            this.SendMessage(receiver, session, buf.ToByteArray());
        }

        public void SendTaskProgressMessage(Session session, uint receiver, string id, TaskStatus status, int progress)
        {
            TaskProgress taskProgress = new TaskProgress(id, status, progress);

            // Same prefix with TaskCommand.Progress; TaskProgress writes the id, status and
            // progress value.
            ByteBuffer buf = new ByteBuffer();
            buf.PutUShort((ushort)MessageType.Task);
            buf.Put((byte)TaskCommand.Progress);
            taskProgress.PutBody(buf);
            this.SendMessage(receiver, session, buf.ToByteArray());
        }

        /// <summary>
        /// Every send above ends here: the session user's Userid becomes the sender and the body is
        /// attached as built.
        /// </summary>
        public void SendMessage(uint receiver, Session session, byte[] body)
        {
            MessagePacket message = new MessagePacket(session.User.Userid, receiver, session.User);
            message.MessageBody = body;
            session.SendPacket(message);
        }

        public void SendMessage(Session session, MessageReplyPacket packet)
        {
            // Answers the original sender with receiver 0, the incoming sequence number and a
            // two-byte body of zeros.
            MessagePacket message = new MessagePacket(packet.Sender, 0, packet.Sequence, session.User);
            message.MessageBody = new byte[2];
            session.SendPacket(message);
        }

        private void SaveFile(string fileId, byte[] body)
        {
            // Unknown ids are ignored.
            FileEntity file = this.ReceiveFileHash.GetHashValue(fileId);
            if (file == null)
            {
                return;
            }
            // The flag is true once Index has reached Total. Because SendFileBody advances Index
            // after each request, with Total 3 and one request at a time it is true when block 2
            // arrives.
            file.AppendData(body, file.Index >= file.Total);
        }
     
	}
}
