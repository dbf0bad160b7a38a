/*
 * Parses fb_goods_config.json into a static list of Id-only rows, built on the first GetList call
 * or whenever isRef is true. GetObj then resolves ids against that list.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class fb_goods_config
{
	public int Id;
	public fb_goods_config ()
	{

	}

	public static List<fb_goods_config> GetList (bool isRef = false)
	{
		if (__fb_goods_config == null || isRef) {
			string str = IncClass.getJosnStr ("fb_goods_config.json");
			List<fb_goods_config> list = new List<fb_goods_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					fb_goods_config p = new fb_goods_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nfb_goods_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__fb_goods_config = list;
		}
		return __fb_goods_config;
	}

	private static List<fb_goods_config> __fb_goods_config = null;

	/// <summary>
	/// Lookup is a linear Find over the cached list, so when Ids repeat the earliest row wins. An
	/// id of 0, or one that is not present, yields row 0, and an empty list makes the [0] index
	/// throw.
	/// </summary>
	public static fb_goods_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		fb_goods_config Obj = GetList ().Find (delegate(fb_goods_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
