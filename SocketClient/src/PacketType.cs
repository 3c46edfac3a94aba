public enum PacketType : byte
{
    /// <summary>
    /// 请求
    /// </summary>
    Request = 0,

    /// <summary>
    /// 应答
    /// </summary>
    Response = 1,
}
