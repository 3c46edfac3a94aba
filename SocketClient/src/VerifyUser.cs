public enum VerifyUser : byte
{
    Normal = 0,
    NewNameUser = 1,
    BanUser = 2,
}
