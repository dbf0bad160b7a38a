/*
 * Reads the Id column of mystery_rule_config.json into a cached list and returns rows by Id, with
 * the first row as the fallback.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class mystery_rule_config
{
	public int Id;

	public  mystery_rule_config()
	{
	}

	private static List<mystery_rule_config> __mystery_rule_config = null;

	public static List<mystery_rule_config> GetList(bool isRef = false)
	{
		// With isRef false and a list already built, nothing is reread, so edits to the JSON show
		// only after a call with isRef true.
		if (__mystery_rule_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("mystery_rule_config.json");
			List<mystery_rule_config> ret = new List<mystery_rule_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					mystery_rule_config temp = new mystery_rule_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"mystery_rule_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__mystery_rule_config = ret;
		}
		return __mystery_rule_config;
	}
    /// <summary>
    /// If the rows parsed to Ids 3 and 8 in that order, GetObj(8) returns the second row and
    /// GetObj(4) returns the Id 3 row.
    /// </summary>
    public static mystery_rule_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		mystery_rule_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
