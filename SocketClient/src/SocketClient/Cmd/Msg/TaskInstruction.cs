namespace SocketClient.Cmd.Msg
{
    /// <summary>
    /// 任务指令：任务编号、任务类名（belong）和参数
    /// </summary>
    public class TaskInstruction
    {
        public TaskInstruction(string id, string belong, byte[] paraments)
        {
            Id = id;
            Belong = belong;
            Paraments = paraments;
        }

        public TaskInstruction(ByteBuffer buf)
        {
            Id = SocketUtil.GetString(buf.GetByteArray(buf.GetInt()));
            Belong = SocketUtil.GetString(buf.GetByteArray(buf.GetInt()));
            Paraments = buf.GetByteArray(buf.GetInt());
        }

        public string Id { get; private set; }

        public string Belong { get; private set; }

        public byte[] Paraments { get; private set; }

        public void PutBody(ByteBuffer buf)
        {
            byte[] id = SocketUtil.GetByteArray(Id);
            byte[] belong = SocketUtil.GetByteArray(Belong);
            byte[] paraments = Paraments ?? new byte[0];
            buf.PutInt(id.Length);
            buf.Put(id);
            buf.PutInt(belong.Length);
            buf.Put(belong);
            buf.PutInt(paraments.Length);
            buf.Put(paraments);
        }
    }
}
