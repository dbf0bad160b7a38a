/*
 * Caches map_sort_config.json as a list of rows keyed by an SByte Id and serves lookups by Id
 * through GetObj, which falls back to the first row.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class map_sort_config
{
	public SByte Id;

	public int IsAtk;

	public bool IsRes;

	public bool IsPlanet;

	public int NoArea;

	public string Macro = string.Empty;

	public string Name = string.Empty;

	public string NoSort_Arr = string.Empty;

	public  map_sort_config()
	{
	}

	private static List<map_sort_config> __map_sort_config = null;

	public static List<map_sort_config> GetList(bool isRef = false)
	{
		if (__map_sort_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("map_sort_config.json");
			List<map_sort_config> ret = new List<map_sort_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					map_sort_config temp = new map_sort_config();
					// Id uses SByte.Parse, so an id outside -128 to 127 throws OverflowException
					// and that row is reported and dropped.
					temp.Id = _jsData[0]== null ? (SByte)0:SByte.Parse(_jsData[0].ToString());
					temp.Macro =_jsData[1]== null ? string.Empty:_jsData[1].ToString();
					temp.Name =_jsData[2]== null ? string.Empty:_jsData[2].ToString();
					temp.IsAtk = _jsData[3]== null ? 0:int.Parse(_jsData[3].ToString());
					// IsRes and IsPlanet are true only for the exact text "1", whereas IsAtk keeps
					// the whole integer.
					temp.IsRes = _jsData[4]== null ? false:_jsData[4].ToString() == "1";
					temp.IsPlanet = _jsData[5]== null ? false:_jsData[5].ToString() == "1";
					temp.NoArea = _jsData[6]== null ? 0:int.Parse(_jsData[6].ToString());
					temp.NoSort_Arr =_jsData[7]== null ? string.Empty:_jsData[7].ToString();

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"map_sort_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__map_sort_config = ret;
		}
		return __map_sort_config;
	}
    /// <summary>
    /// The match compares SByte to SByte, so GetObj(5) finds the row whose first cell was "5"; when
    /// nothing matches, the first row is returned.
    /// </summary>
    public static map_sort_config GetObj(SByte id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		map_sort_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
