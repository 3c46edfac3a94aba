namespace SocketClient.Cmd.Msg
{
    /// <summary>
    /// 任务进度：任务编号、状态和进度（0-100）
    /// </summary>
    public class TaskProgress
    {
        public TaskProgress(string id, TaskStatus status, int progress)
        {
            Id = id;
            Status = status;
            Progress = progress;
        }

        public TaskProgress(ByteBuffer buf)
        {
            Id = SocketUtil.GetString(buf.GetByteArray(buf.GetInt()));
            Status = (TaskStatus)buf.Get();
            Progress = buf.GetInt();
        }

        public string Id { get; private set; }

        public TaskStatus Status { get; private set; }

        public int Progress { get; private set; }

        public void PutBody(ByteBuffer buf)
        {
            byte[] id = SocketUtil.GetByteArray(Id);
            buf.PutInt(id.Length);
            buf.Put(id);
            buf.Put((byte)Status);
            buf.PutInt(Progress);
        }
    }
}
