public enum TextCommand : byte
{
    Char = 1,
}
