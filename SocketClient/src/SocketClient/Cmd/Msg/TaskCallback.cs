namespace SocketClient.Cmd.Msg
{
    /// <summary>
    /// 任务回调：任务编号和回调内容
    /// </summary>
    public class TaskCallback
    {
        public TaskCallback(string id, byte[] body)
        {
            Id = id;
            Body = body;
        }

        public TaskCallback(ByteBuffer buf)
        {
            Id = SocketUtil.GetString(buf.GetByteArray(buf.GetInt()));
            Body = buf.GetByteArray(buf.GetInt());
        }

        public string Id { get; private set; }

        public byte[] Body { get; private set; }

        public void PutBody(ByteBuffer buf)
        {
            byte[] id = SocketUtil.GetByteArray(Id);
            byte[] body = Body ?? new byte[0];
            buf.PutInt(id.Length);
            buf.Put(id);
            buf.PutInt(body.Length);
            buf.Put(body);
        }
    }
}
