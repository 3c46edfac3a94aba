namespace SocketClient.Packet.Out
{
    /// <summary>
    /// 消息包：包体为[length][消息内容]，用会话密钥加密
    /// </summary>
    public class MessagePacket : BasicOutPacket
    {
        public MessagePacket(uint sender, uint receiver, User user)
            : base(sender, receiver, Command.Message, true, user)
        {
        }

        public MessagePacket(uint sender, uint receiver, uint seq, User user)
            : base(sender, receiver, Command.Message, seq, false, user)
        {
        }

        public byte[] MessageBody { get; set; }

        protected override byte[] PutBody()
        {
            ByteBuffer buf = new ByteBuffer();
            PutBytes(MessageBody, buf);
            return buf.ToByteArray();
        }
    }
}
