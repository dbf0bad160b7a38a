/*
 * Builds the cached list of formations from formation_config.json. Each row gives Id, Name, Info,
 * Pic and a default flag by column position. GetObj fetches a formation by Id and uses the first
 * row as the fallback.
 */
using System;
using System.Collections.Generic;
using LitJson;

//阵法相关
public class formation_config
{
	public int Id;
	//阵法ID
	public string Name = string.Empty;
	//阵法名称
	public string Info = string.Empty;
	//阵法介绍
	public string Pic = string.Empty;
	//阵法图标
	public bool IsDefault;
	//默认阵法1=默认
	public formation_config ()
	{

	}

	public static List<formation_config> GetList (bool isRef = false)
	{
		if (__formation_config == null || isRef) {
			string str = IncClass.getJosnStr ("formation_config.json");
			List<formation_config> list = new List<formation_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					// k is set from column 0 before the other columns are parsed, so a failure
					// later in the row is reported under that row's key.
					k = tItem [0].ToString ();
					formation_config p = new formation_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.Name = tItem [1] == null ? string.Empty : tItem [1].ToString ();
					p.Info = tItem [2] == null ? string.Empty : tItem [2].ToString ();
					p.Pic = tItem [3] == null ? string.Empty : tItem [3].ToString ();
					// The default flag is true only when column 4's text is exactly "1"; "0", "2"
					// or any other text gives false.
					p.IsDefault = tItem [4] == null ? false : tItem [4].ToString () == "1";
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nformation_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__formation_config = list;
		}
		return __formation_config;
	}

	private static List<formation_config> __formation_config = null;

	public static formation_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		formation_config Obj = GetList ().Find (delegate(formation_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
