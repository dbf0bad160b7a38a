/*
 * Reads guild_name_config.json into a cached list of rows that hold only an Id. GetObj returns the
 * row whose Id matches, and the first row when the id is 0 or unknown.
 */
using System;
using System.Collections.Generic;
using LitJson;

//工会名称
public class guild_name_config
{
	public int Id;
	//ID
	public guild_name_config ()
	{

	}

	public static List<guild_name_config> GetList (bool isRef = false)
	{
		if (__guild_name_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_name_config.json");
			List<guild_name_config> list = new List<guild_name_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					guild_name_config p = new guild_name_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nguild_name_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_name_config = list;
		}
		return __guild_name_config;
	}

	private static List<guild_name_config> __guild_name_config = null;

	/// <summary>
	/// GetList is called again for each fallback; once the cache is filled, each call just returns
	/// the stored list.
	/// </summary>
	public static guild_name_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		guild_name_config Obj = GetList ().Find (delegate(guild_name_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
