public enum PacketExceptionType : byte
{
    Encrypt = 0,
    Decrypt = 1,
}
