/*
 * Reads the Id column of map_sort_num_config.json into a static list built on first use, and lets
 * callers fetch an entry by Id.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_sort_num_config
{
	public int Id;

	public  map_sort_num_config()
	{
	}

	private static List<map_sort_num_config> __map_sort_num_config = null;

	public static List<map_sort_num_config> GetList(bool isRef = false)
	{
		// The list is built once, and later calls return the same instance unless isRef forces a
		// reparse, so a caller that edits the returned list changes it for every other caller.
		if (__map_sort_num_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_sort_num_config.json");
			List<map_sort_num_config> ret = new List<map_sort_num_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_sort_num_config temp = new map_sort_num_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_sort_num_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__map_sort_num_config = ret;
		}
		return __map_sort_num_config;
	}
    /// <summary>
    /// Never returns null for a non-empty list: 0 or an unknown Id yields element [0].
    /// </summary>
    public static map_sort_num_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_sort_num_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
