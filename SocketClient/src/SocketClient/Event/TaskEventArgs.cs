using System;
using System.Threading.Tasks;

namespace SocketClient.Event
{
    /// <summary>
    /// 任务事件参数 Task Event Arguments
    /// </summary>
    /// <typeparam name="Task"></typeparam>
    public class TaskEventArgs<Task> : EventArgs where Task : SocketTask.BasicTask
    {
        public TaskEventArgs(Task task)
        {
            OutTask = task;
        }
        public Task OutTask { get; private set; }
    }
}
