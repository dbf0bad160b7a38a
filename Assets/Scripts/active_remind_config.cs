/*
 * Parses active_remind_config.json into Id-only rows kept in a static cache. The first GetList
 * call, or any call with isRef set, rereads the file; GetObj looks up an Id in that cache and uses
 * the first row as its default.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class active_remind_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public active_remind_config()
	{
	}
	
	private static List<active_remind_config> __active_remind_config = null;
	public static List<active_remind_config> GetList(bool isRef = false)
	{
		// Passing isRef true rebuilds the list; lists already handed to callers keep their old
		// contents, because a new list replaces the cached one.
		if (__active_remind_config == null || isRef)
		{
			String json = IncClass.getJosnStr("active_remind_config.json");
			List<active_remind_config> ls = new List<active_remind_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					active_remind_config tls = new active_remind_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nactive_remind_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__active_remind_config = ls;
		}
		return __active_remind_config;
	}

	public static active_remind_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		active_remind_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
