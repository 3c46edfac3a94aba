public enum FileState : byte
{
    UnExists = 0,
    Exists = 1,
}
