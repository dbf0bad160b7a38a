/*
 * Loads the Id column of mystery_config.json into a static list on first use and returns an entry
 * by Id, or the first entry when none matches.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class mystery_config
{
	public int Id;

	public  mystery_config()
	{
	}

	private static List<mystery_config> __mystery_config = null;

	public static List<mystery_config> GetList(bool isRef = false)
	{
		if (__mystery_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("mystery_config.json");
			List<mystery_config> ret = new List<mystery_config>();
			
			// Parsing happens outside the per-row try, so a malformed file throws out of GetList
			// and leaves any previous cache unchanged.
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					mystery_config temp = new mystery_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"mystery_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__mystery_config = ret;
		}
		return __mystery_config;
	}
    /// <summary>
    /// For an empty list, both fallback branches index [0] and throw ArgumentOutOfRangeException.
    /// </summary>
    public static mystery_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		mystery_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
