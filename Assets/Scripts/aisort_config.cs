/*
 * Keeps aisort_config.json in memory as a list of Id-only rows. GetList parses the file on first
 * use and afterwards returns the same cached list unless isRef forces a reread; GetObj picks a row
 * by Id.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class aisort_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public aisort_config()
	{
	}
	
	private static List<aisort_config> __aisort_config = null;
	public static List<aisort_config> GetList(bool isRef = false)
	{
		if (__aisort_config == null || isRef)
		{
			String json = IncClass.getJosnStr("aisort_config.json");
			List<aisort_config> ls = new List<aisort_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					aisort_config tls = new aisort_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\naisort_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__aisort_config = ls;
		}
		return __aisort_config;
	}

	public static aisort_config GetObj(Int32 id)
	{
		// Both id 0 and an unmatched id yield the first row, so callers cannot tell a miss from a
		// real match on the first row.
		if (id == 0)
		{
			return GetList()[0];
		}
		aisort_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
