/*
 * Caches the Id column of map_army_config.json as a static list and looks rows up by Id; a row
 * whose first cell is not an integer is reported through IncClass.tipWin and left out.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_army_config
{
	public int Id;

	public  map_army_config()
	{
	}

	private static List<map_army_config> __map_army_config = null;

	public static List<map_army_config> GetList(bool isRef = false)
	{
		if (__map_army_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_army_config.json");
			List<map_army_config> ret = new List<map_army_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_army_config temp = new map_army_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_army_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__map_army_config = ret;
		}
		return __map_army_config;
	}
    /// <summary>
    /// Id 0, or an Id that no row has, returns the first cached row instead of null; if the list is
    /// empty, the [0] index throws.
    /// </summary>
    public static map_army_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_army_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
