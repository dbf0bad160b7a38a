/*
 * Reads battle_fort_config.json once into Id-only rows and serves them from a static cache. Rows
 * that fail to parse are reported through IncClass.tipWin and omitted, so the list can be shorter
 * than the JSON array.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class battle_fort_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public battle_fort_config()
	{
	}
	
	private static List<battle_fort_config> __battle_fort_config = null;
	public static List<battle_fort_config> GetList(bool isRef = false)
	{
		if (__battle_fort_config == null || isRef)
		{
			String json = IncClass.getJosnStr("battle_fort_config.json");
			List<battle_fort_config> ls = new List<battle_fort_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			// jd.Count is the number of rows in the top-level JSON array.
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					battle_fort_config tls = new battle_fort_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbattle_fort_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__battle_fort_config = ls;
		}
		return __battle_fort_config;
	}

	public static battle_fort_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			// An empty table makes this index throw ArgumentOutOfRangeException, and the fallback
			// index below throws the same way.
			return GetList()[0];
		}
		battle_fort_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
