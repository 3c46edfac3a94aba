using System;

namespace SocketTask.Event
{
    public class TaskProgressEventArgs : EventArgs
    {
        public TaskProgressEventArgs(string taskId, int progress)
        {
            TaskId = taskId;
            Progress = progress;
        }

        public string TaskId { get; private set; }

        public int Progress { get; private set; }
    }
}
