/*
 * Reads guild_config.json into a cached list of guilds, taking Id, Name and FindWayType from
 * columns 0 to 2. GetObj returns a guild by Id, or the first row when the id is 0 or unknown.
 */
using System;
using System.Collections.Generic;
using LitJson;

//工会名称
public class guild_config
{
	public int Id;
	//ID
	public string Name = string.Empty;
	//名称，建议使用四个字
	public int FindWayType;
	//寻宝类型
	public guild_config ()
	{

	}

	public static List<guild_config> GetList (bool isRef = false)
	{
		if (__guild_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_config.json");
			List<guild_config> list = new List<guild_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					guild_config p = new guild_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.Name = tItem [1] == null ? string.Empty : tItem [1].ToString ();
					// FindWayType is parsed as int, so a non-numeric entry drops the guild from
					// the list after the error is reported.
					p.FindWayType = tItem [2] == null ? 0 : int.Parse (tItem [2].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nguild_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_config = list;
		}
		return __guild_config;
	}

	private static List<guild_config> __guild_config = null;

	public static guild_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		guild_config Obj = GetList ().Find (delegate(guild_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
