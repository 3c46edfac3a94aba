public enum PacketState : byte
{
    Normal = 0,
    DecryptError = 1,
    ParseError = 2,
}
