/*
 * Loads the rows of map_area_prestige_config.json once into a static list and serves them to
 * callers. GetList reads each row's cells by position, reports and skips any row that fails to
 * parse, and caches the rest. GetObj looks up a row by Id through GetList and falls back to the
 * first row.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_area_prestige_config
{
	public SByte Id;

	public int MinPrestige;

	public int MaxPrestige;

	public string Map_Area_Id_Arr = string.Empty;

	public int Lv;

	public  map_area_prestige_config()
	{
	}

	private static List<map_area_prestige_config> __map_area_prestige_config = null;

	public static List<map_area_prestige_config> GetList(bool isRef = false)
	{
		if (__map_area_prestige_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_area_prestige_config.json");
			List<map_area_prestige_config> ret = new List<map_area_prestige_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_area_prestige_config temp = new map_area_prestige_config();
					// Columns are read by position and do not follow the field order:
					// Map_Area_Id_Arr is column 1, the prestige bounds are columns 2 and 3, and Lv
					// is column 4. SByte.Parse accepts only -128 to 127, so an Id of 200 throws
					// and that row is skipped.
					temp.Id = _jsData[0]== null ? (SByte)0:SByte.Parse(_jsData[0].ToString());
					temp.Map_Area_Id_Arr =_jsData[1]== null ? string.Empty:_jsData[1].ToString();
					temp.MinPrestige = _jsData[2]== null ? 0:int.Parse(_jsData[2].ToString());
					temp.MaxPrestige = _jsData[3]== null ? 0:int.Parse(_jsData[3].ToString());
					temp.Lv = _jsData[4]== null ? 0:int.Parse(_jsData[4].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_area_prestige_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__map_area_prestige_config = ret;
		}
		return __map_area_prestige_config;
	}
    public static map_area_prestige_config GetObj(SByte id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_area_prestige_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
