public enum UserCommand : byte
{
    UserList = 1,
    UserInfo = 2,
    UserStatus = 3,
}
