/*
 * Turns arena_config.json into a cached list of rows that carry just an Id, read from each row's
 * first cell; GetObj selects a row by Id and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class arena_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public arena_config()
	{
	}
	
	/// <summary>
	/// Shared by every call: it stays null until the first GetList and is then reused until isRef
	/// replaces it.
	/// </summary>
	private static List<arena_config> __arena_config = null;
	public static List<arena_config> GetList(bool isRef = false)
	{
		if (__arena_config == null || isRef)
		{
			String json = IncClass.getJosnStr("arena_config.json");
			List<arena_config> ls = new List<arena_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					arena_config tls = new arena_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\narena_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__arena_config = ls;
		}
		return __arena_config;
	}

	public static arena_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		// This is a linear search over the whole list on every call.
		arena_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
