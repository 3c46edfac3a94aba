using System;
using System.Threading;
using SocketClient.Event;
using SocketClient.Packet.In;
using SocketTask;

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
                case TaskCommand.Instruction:
                    ThreadPool.QueueUserWorkItem(state => RunInstruction());
                    break;
                case TaskCommand.Callback:
                    Session.MessageManager.OnReceiveTaskCallback(new MessageEventArgs<TaskMessage>(this));
                    break;
                case TaskCommand.Progress:
                    Session.MessageManager.OnReceiveTaskProgress(new MessageEventArgs<TaskMessage>(this));
                    break;
            }
        }

        /// <summary>
        /// 按类名（belong）创建任务并运行，进度发回给下指令的用户，最后发完成或失败
        /// </summary>
        private void RunInstruction()
        {
            uint receiver = InPacket.Sender;
            string id = Instruction.Id;
            TaskStatus status = TaskStatus.Finished;
            try
            {
                Type type = Type.GetType(Instruction.Belong, true);
                BasicTask task = (BasicTask)Activator.CreateInstance(type, id, Instruction.Paraments);
                task.TaskProgressCallback += (sender, e) => Session.MessageManager.SendTaskProgressMessage(Session, receiver, e.TaskId, TaskStatus.Running, e.Progress);
                task.SyncTask();
            }
            catch (Exception e)
            {
                Console.WriteLine("任务{0}失败: {1}", id, e.Message);
                status = TaskStatus.Failed;
            }
            Session.MessageManager.SendTaskProgressMessage(Session, receiver, id, status, status == TaskStatus.Finished ? 100 : 0);
        }
    }
}
