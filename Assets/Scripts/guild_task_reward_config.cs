/*
 * Loads guild_task_reward_config.json into a list of Id-only rows, stored in a static field the
 * first time it is needed. GetObj finds a reward row by Id and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class guild_task_reward_config
{
	public int Id;
	public guild_task_reward_config ()
	{

	}

	public static List<guild_task_reward_config> GetList (bool isRef = false)
	{
		if (__guild_task_reward_config == null || isRef) {
			string str = IncClass.getJosnStr ("guild_task_reward_config.json");
			List<guild_task_reward_config> list = new List<guild_task_reward_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					guild_task_reward_config p = new guild_task_reward_config ();
					// Only column 0 is read; any further columns in a row are ignored.
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\nguild_task_reward_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__guild_task_reward_config = list;
		}
		return __guild_task_reward_config;
	}

	private static List<guild_task_reward_config> __guild_task_reward_config = null;

	public static guild_task_reward_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		guild_task_reward_config Obj = GetList ().Find (delegate(guild_task_reward_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			// If every row failed or the table is empty, this index throws
			// ArgumentOutOfRangeException.
			return GetList () [0];
		}
		return Obj;
	}
}
