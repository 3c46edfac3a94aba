namespace SocketClient
{
    /// <summary>
    /// 协议常量
    /// </summary>
    public class GlobalConfig
    {
        /// <summary>
        /// 包头
        /// </summary>
        public const byte Header = 0x02;

        /// <summary>
        /// 包尾
        /// </summary>
        public const byte Tail = 0x03;

        /// <summary>
        /// 触摸包的固定内容
        /// </summary>
        public static readonly byte[] FixedTouch = { 0x49, 0x6E, 0x66, 0x6F, 0x53, 0x63, 0x61, 0x6E };

        /// <summary>
        /// 收包编号记录的上限
        /// </summary>
        public const int THRESHOLD = 1000;
    }
}
