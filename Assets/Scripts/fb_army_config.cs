/*
 * Loads the fb_army_config.json table once into a static list and looks rows up by Id. GetList
 * parses each row, takes its first column as the Id and caches the result, and GetObj searches
 * that cached list, falling back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//军团副本配置表
public class fb_army_config
{
	public int Id;
	public fb_army_config ()
	{

	}

	public static List<fb_army_config> GetList (bool isRef = false)
	{
		// When the cache is null or isRef is true, the list is rebuilt from the file; otherwise
		// every caller gets back the same list instance.
		if (__fb_army_config == null || isRef) {
			string str = IncClass.getJosnStr ("fb_army_config.json");
			List<fb_army_config> list = new List<fb_army_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					fb_army_config p = new fb_army_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nfb_army_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}

			}
			__fb_army_config = list;
		}
		return __fb_army_config;
	}

	private static List<fb_army_config> __fb_army_config = null;

	public static fb_army_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		fb_army_config Obj = GetList ().Find (delegate(fb_army_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
