public enum TaskCommand : byte
{
    Instruction = 1,
    Callback = 2,
    Progress = 3,
}
