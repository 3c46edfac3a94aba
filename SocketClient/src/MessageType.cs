public enum MessageType : ushort
{
    /// <summary>
    /// 回执
    /// </summary>
    Receipt = 0,
    Text = 1,
    File = 2,
    Task = 3,
}
