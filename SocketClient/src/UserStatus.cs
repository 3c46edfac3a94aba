public enum UserStatus : byte
{
    Offline = 0,
    Online = 1,
}
