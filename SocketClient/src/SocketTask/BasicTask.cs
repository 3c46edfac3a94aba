using System;
using SocketClient;
using SocketTask.Event;

namespace SocketTask
{
    /// <summary>
    /// 任务基类：客户端收到任务指令后按类名创建并运行
    /// </summary>
    public abstract class BasicTask
    {
        public BasicTask(string taskId, string paramentsData)
        {
            TaskId = taskId;
            ParamentsData = paramentsData;
        }

        public BasicTask(string taskId, byte[] paramentsBytes)
            : this(taskId, paramentsBytes == null ? null : SocketUtil.GetString(paramentsBytes))
        {
        }

        public string TaskId { get; private set; }

        public string ParamentsData { get; private set; }

        public event EventHandler<TaskProgressEventArgs> TaskProgressCallback;

        protected void OnTaskProgressCallback(TaskProgressEventArgs e)
        {
            if (TaskProgressCallback != null)
                TaskProgressCallback(this, e);
        }

        /// <summary>
        /// 同步运行任务
        /// </summary>
        public abstract void SyncTask();
    }
}
