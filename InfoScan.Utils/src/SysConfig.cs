/*
 * Loads and saves a SysSetting object in CollectSetting.xml under the application's base
 * directory, using Util helpers.
 */
using System;
using InfoScan.Utils;

public class SysConfig
{

	public static readonly string sysSettingPath = AppDomain.CurrentDomain.BaseDirectory + "CollectSetting.xml";
	public static SysSetting GetSysSetting() {
		// The "as" cast returns null instead of throwing when the result is not a SysSetting.
		return Util.DeserilizeAnObject(typeof(SysSetting), sysSettingPath) as SysSetting;
	}
	public static void SetSysSetting(SysSetting setting) {
		Util.SerilizeAnObject(setting, sysSettingPath);
	}
	

}
