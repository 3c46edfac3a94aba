using SocketClient.Event;
using SocketClient.Packet.In;

namespace SocketClient.Cmd.Msg
{
    /// <summary>
    /// 任务消息：指令、回调或进度
    /// </summary>
    public class TaskMessage : BaseMessage
    {
        public TaskMessage(Session session, MessageReplyPacket inPacket, ByteBuffer buf)
            : base(session, inPacket, buf)
        {
        }

        public TaskCommand TaskCommand { get; private set; }

        public TaskInstruction Instruction { get; private set; }

        public TaskCallback Callback { get; private set; }

        public TaskProgress Progress { get; private set; }

        protected override void ParseMessageBody(ByteBuffer buf)
        {
            TaskCommand = (TaskCommand)buf.Get();
            switch (TaskCommand)
            {
                case TaskCommand.Instruction:
                    Instruction = new TaskInstruction(buf);
                    break;
                case TaskCommand.Callback:
                    Callback = new TaskCallback(buf);
                    break;
                case TaskCommand.Progress:
                    Progress = new TaskProgress(buf);
                    break;
            }
        }

        protected override void ProcessMessage()
        {
            switch (TaskCommand)
            {
                case TaskCommand.Callback:
                    Session.MessageManager.OnReceiverTaskCallback(new MessageEventArgs<TaskMessage>(this));
                    break;
                case TaskCommand.Progress:
                    Session.MessageManager.OnReceiveTaskProgress(new MessageEventArgs<TaskMessage>(this));
                    break;
            }
        }
    }
}
