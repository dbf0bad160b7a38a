/*
 * Caches the Id column of material_sort_config.json and returns entries by Id, with the first
 * entry as the fallback.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class material_sort_config
{
	public int Id;

	public  material_sort_config()
	{
	}

	private static List<material_sort_config> __material_sort_config = null;

	public static List<material_sort_config> GetList(bool isRef = false)
	{
		// The first call, or any call with isRef true, reads and parses the file; otherwise the
		// cached list is returned without touching the file.
		if (__material_sort_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("material_sort_config.json");
			List<material_sort_config> ret = new List<material_sort_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			// Holds the current row's first cell for the error text; a failed row is skipped, so
			// the list can be shorter than jd.Count.
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					material_sort_config temp = new material_sort_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"material_sort_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__material_sort_config = ret;
		}
		return __material_sort_config;
	}
    public static material_sort_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		material_sort_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
