/// <summary>
/// Variants sit just above their base code, e.g. LoginTouch 0x0010 then login steps to 0x0015, File
/// then CheckFile.
/// </summary>
public enum Command : ushort
{
    /// <summary>
    /// 触摸
    /// </summary>
	LoginTouch = 0x0010,

	LoginRequestToken = 0x0011,
	LoginVerifyUser = 0x0012,
	LoginVerifyToken = 0x0013,
	LoginRequestPersonal = 0x0014,
	LoginRequestSessionKey = 0x0015,

	/// <summary>
	/// 用户
	/// </summary>
	User = 0x0020,
	
	/// <summary>
	/// 消息
	/// </summary>
	Message = 0x0030,
	
	/// <summary>
	/// 文件
	/// </summary>
	File = 0x0040,

	CheckFile = 0x0041,
	
	/// <summary>
	/// 方法
	/// </summary>
	Method = 0x0050,
	
	/// <summary>
	/// 任务
	/// </summary>
	Task = 0x0060,
		
	TaskView = 0x0061,

	
	/// <summary>
	/// 控制
	/// </summary>
	Control = 0x0070,
		
	
	/// <summary>
	/// 客户端
	/// </summary>
	Client = 0x0080,
	
	/// <summary>
	/// 未知
	/// </summary>
    Unknow = 0x1000
}
