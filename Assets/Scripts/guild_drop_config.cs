/*
 * Loads guild_drop_config.json rows that link a guild id to a goods id and an sbyte goods sort id,
 * and caches them in one static list. This table has no Id field, so GetObj matches on GuildId
 * instead.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class guild_drop_config
{
	public int GuildId;
	public int GoodsId;
	public sbyte GoodsSortId;
	public guild_drop_config ()
	{

	}

	public static List<guild_drop_config> GetList (bool isRef = false)
	{
		if (__guild_drop_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_drop_config.json");
			List<guild_drop_config> list = new List<guild_drop_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					// k holds the GuildId text, so errors are labelled by guild rather than by
					// row.
					k = tItem [0].ToString ();
					guild_drop_config p = new guild_drop_config ();
					p.GuildId = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.GoodsId = tItem [1] == null ? 0 : int.Parse (tItem [1].ToString ());
					p.GoodsSortId = tItem [2] == null ? (sbyte)0 : sbyte.Parse (tItem [2].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nguild_drop_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_drop_config = list;
		}
		return __guild_drop_config;
	}

	private static List<guild_drop_config> __guild_drop_config = null;

	public static guild_drop_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		// Find returns only the first row with this GuildId. When a guild has several drop rows,
		// the others can be reached only through GetList.
		guild_drop_config Obj = GetList ().Find (delegate(guild_drop_config n) {
			return n.GuildId == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
