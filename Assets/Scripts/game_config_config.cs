/*
 * Loads game_config_config.json into a cached list that pairs each numeric Id with the GameValues
 * string from column 1. GetObj returns a row by Id and defaults to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class game_config_config
{
	public int Id;
	public string GameValues = string.Empty;
	public game_config_config ()
	{

	}

	public static List<game_config_config> GetList (bool isRef = false)
	{
		if (__game_config_config == null || isRef) {
			string str = IncClass.getJosnStr ("game_config_config.json");
			List<game_config_config> list = new List<game_config_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					game_config_config p = new game_config_config ();
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					// GameValues keeps the column's text as it is; any numbers inside it stay part
					// of the string and are not parsed here.
					p.GameValues = tItem [1] == null ? string.Empty : tItem [1].ToString ();
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\ngame_config_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__game_config_config = list;
		}
		return __game_config_config;
	}

	private static List<game_config_config> __game_config_config = null;

	/// <summary>
	/// An id of 0 is treated like an unknown id: both return the first row.
	/// </summary>
	public static game_config_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		game_config_config Obj = GetList ().Find (delegate(game_config_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
