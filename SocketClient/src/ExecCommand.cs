/*
 * Byte-coded execution actions, each tagged with a Chinese display description.
 */
using System.ComponentModel;

public enum ExecCommand : byte
{
	[Description("点击")]
	Click = 1,
	[Description("注册")]
	Register = 2,
	[Description("登录")]
	Login = 3,
	[Description("发送")]
	Send = 4,
	[Description("回复")]
	Reply = 5,
	[Description("采集")]
	Collect = 6,
}
