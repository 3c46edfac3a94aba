public enum TaskStatus : byte
{
    Running = 0,
    Finished = 1,
    Failed = 2,
}
