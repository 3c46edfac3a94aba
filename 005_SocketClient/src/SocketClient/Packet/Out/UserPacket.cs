namespace SocketClient.Packet.Out
{
    public class UserPacket : BasicOutPacket
    {
        /// <summary>
        /// Requests an ack; the sender/receiver overload does not.
        /// </summary>
        public UserPacket(User user)
            : base(Command.User, true, user)
        {
        }

        public UserPacket(uint sender, uint receiver, User user)
            : base(sender, receiver, Command.User, false, user)
        {
        }

        public UserCommand UserCommand { get; set; }

        protected override byte[] PutBody()
        {
            ByteBuffer buf = new ByteBuffer();
            // The body is a single command byte, encrypted with the session key.
            buf.Put((byte)UserCommand);

            return buf.ToByteArray();
        }
    }
}
