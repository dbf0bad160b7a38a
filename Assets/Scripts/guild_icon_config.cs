/*
 * Parses guild_icon_config.json into a static list of Id-only rows, built on the first call and
 * rebuilt when isRef is true. GetObj finds an icon row by Id, or returns the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//玩家工会图标
public class guild_icon_config
{
	public int Id;
	//工会图片
	public guild_icon_config ()
	{

	}

	public static List<guild_icon_config> GetList (bool isRef = false)
	{
		if (__guild_icon_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_icon_config.json");
			List<guild_icon_config> list = new List<guild_icon_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			// Rows are kept in file order, which decides which row GetObj falls back to and which
			// row wins when an Id is repeated.
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					guild_icon_config p = new guild_icon_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nguild_icon_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_icon_config = list;
		}
		return __guild_icon_config;
	}

	private static List<guild_icon_config> __guild_icon_config = null;

	public static guild_icon_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		guild_icon_config Obj = GetList ().Find (delegate(guild_icon_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
