/*
 * Reads fb_build_config.json into a shared list that is built on first use. Each row keeps only an
 * Id taken from column 0. GetObj resolves an id to a row and returns the first row when the id is
 * 0 or not found.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class fb_build_config
{
	public int Id;
	public fb_build_config ()
	{

	}

	public static List<fb_build_config> GetList (bool isRef = false)
	{
		if (__fb_build_config == null || isRef) {
			string str = IncClass.getJosnStr ("fb_build_config.json");
			List<fb_build_config> list = new List<fb_build_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				// When a row's Id fails to parse, the row is reported with its key and skipped, so
				// the list can hold fewer rows than the file.
				try {
					k = tItem [0].ToString ();
					fb_build_config p = new fb_build_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nfb_build_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}

			}
			__fb_build_config = list;
		}
		return __fb_build_config;
	}

	private static List<fb_build_config> __fb_build_config = null;

	public static fb_build_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		fb_build_config Obj = GetList ().Find (delegate(fb_build_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
