/*
 * Reads map_battle_config.json into a cached list of rows that hold only an Id, and returns one
 * row by Id, falling back to the first row.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_battle_config
{
	public int Id;

	public  map_battle_config()
	{
	}

	private static List<map_battle_config> __map_battle_config = null;

	public static List<map_battle_config> GetList(bool isRef = false)
	{
		if (__map_battle_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_battle_config.json");
			List<map_battle_config> ret = new List<map_battle_config>();
			
			// JsonMapper.ToObject runs outside the per-row try, so a malformed file throws out of
			// GetList and leaves any earlier cached list in place.
			JsonData jd = JsonMapper.ToObject(_jsStr);
			// Key is not reset per row, so when reading a row's first cell throws, the message
			// shows the previous row's key, or "null" for the first row.
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_battle_config temp = new map_battle_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_battle_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__map_battle_config = ret;
		}
		return __map_battle_config;
	}
    public static map_battle_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_battle_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
