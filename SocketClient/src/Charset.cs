/// <summary>
/// Each member has an explicit number, so reordering members keeps values.
/// </summary>
public enum Charset : int
{
	/// <summary>
	/// 简体
	/// </summary>
    GB2312 = 0,

	/// <summary>
	/// 统一字符集
	/// </summary>
	UTF8 = 1,

	/// <summary>
	/// 繁体
	/// </summary>
	GBK = 2,
	
	
	/// <summary>
	/// 大五码
	/// </summary>
	BIG5 = 3,

	/// <summary>
	/// 英语
	/// </summary>
	EN = 4,
}
