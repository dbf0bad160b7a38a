/*
 * Reads guild_up_config.json into a cached list of Id-only rows. GetObj returns the matching row,
 * or the first row when the id is 0 or not found.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class guild_up_config
{
	public int Id;
	public guild_up_config ()
	{

	}

	public static List<guild_up_config> GetList (bool isRef = false)
	{
		if (__guild_up_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_up_config.json");
			List<guild_up_config> list = new List<guild_up_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					guild_up_config p = new guild_up_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					// A failing row does not stop the loop; later rows are still parsed and the
					// list is stored.
					IncClass.tipWin ("message:" + ex.Message + "\nguild_up_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_up_config = list;
		}
		return __guild_up_config;
	}

	private static List<guild_up_config> __guild_up_config = null;

	public static guild_up_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		guild_up_config Obj = GetList ().Find (delegate(guild_up_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
