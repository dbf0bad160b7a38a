/*
 * Loads formation_up_config.json into a static list of rows holding just an Id from column 0,
 * parsing it on first use. GetObj returns the row with a matching Id, or the first row otherwise.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class formation_up_config
{
	public int Id;
	public formation_up_config ()
	{

	}

	/// <summary>
	/// Passing isRef true replaces the cached list with a freshly built one; lists handed out
	/// earlier keep their old contents.
	/// </summary>
	public static List<formation_up_config> GetList (bool isRef = false)
	{
		if (__formation_up_config == null || isRef) {
			string str = IncClass.getJosnStr ("formation_up_config.json");
			List<formation_up_config> list = new List<formation_up_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					formation_up_config p = new formation_up_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nformation_up_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__formation_up_config = list;
		}
		return __formation_up_config;
	}

	private static List<formation_up_config> __formation_up_config = null;

	public static formation_up_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		formation_up_config Obj = GetList ().Find (delegate(formation_up_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
