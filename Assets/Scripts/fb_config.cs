/*
 * Turns the rows of fb_config.json into fb_config objects, reading columns 0 to 5 by position into
 * Id, Name, Info, LimitLv, ParentFBId and Hard. GetList keeps the parsed rows in a static field
 * until isRef forces a reload, and GetObj resolves an id against that cache.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class fb_config
{
	public int Id;
	public string Name = string.Empty;
	public string Info = string.Empty;
	public int LimitLv;
	public int ParentFBId;
	public int Hard;
	public fb_config ()
	{

	}

	public static List<fb_config> GetList (bool isRef = false)
	{
		if (__fb_config == null || isRef) {
			string str = IncClass.getJosnStr ("fb_config.json");
			List<fb_config> list = new List<fb_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					fb_config p = new fb_config ();
					// Columns are read by index, so the JSON column order must match these
					// assignments. A non-numeric value in column 0, 3, 4 or 5 makes int.Parse
					// throw, and the whole row is dropped.
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.Name = tItem [1] == null ? string.Empty : tItem [1].ToString ();
					p.Info = tItem [2] == null ? string.Empty : tItem [2].ToString ();
					p.LimitLv = tItem [3] == null ? 0 : int.Parse (tItem [3].ToString ());
					p.ParentFBId = tItem [4] == null ? 0 : int.Parse (tItem [4].ToString ());
					p.Hard = tItem [5] == null ? 0 : int.Parse (tItem [5].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nfb_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__fb_config = list;
		}
		return __fb_config;
	}

	private static List<fb_config> __fb_config = null;

	public static fb_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		fb_config Obj = GetList ().Find (delegate(fb_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
