/*
 * Builds and caches a list of activity_day_config rows, each holding only an Id parsed from the
 * first cell of a JSON array row. GetObj looks up an Id in that list and returns the first row
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class activity_day_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public activity_day_config()
	{
	}
	
	private static List<activity_day_config> __activity_day_config = null;
	public static List<activity_day_config> GetList(bool isRef = false)
	{
		if (__activity_day_config == null || isRef)
		{
			String json = IncClass.getJosnStr("activity_day_config.json");
			List<activity_day_config> ls = new List<activity_day_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					activity_day_config tls = new activity_day_config();
			// A non-numeric first cell, or one outside the Int32 range, throws here, and the row
			// is skipped after the popup.
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nactivity_day_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__activity_day_config = ls;
		}
		return __activity_day_config;
	}

	public static activity_day_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		activity_day_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
