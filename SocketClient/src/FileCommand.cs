public enum FileCommand : byte
{
    FileHeader = 1,
    FileBody = 2,
    ResponseFileHeader = 3,
    ResponseFileBody = 4,
}
