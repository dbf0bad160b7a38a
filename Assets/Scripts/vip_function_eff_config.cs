/*
 * Loads vip_function_eff_config.json once into a static list, keeping only each row's first value
 * as Id. GetList reloads when isRef is true. GetObj finds a row by Id, returning the first row for
 * id 0 or no match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class vip_function_eff_config
{
	public int Id;

	static List<vip_function_eff_config> __vip_function_eff_config = null;

	public static List<vip_function_eff_config> GetList(bool isRef = false)
	{
		if (__vip_function_eff_config == null || isRef)
		{
			string jinfo = IncClass.getJosnStr("vip_function_eff_config.json");
			List<vip_function_eff_config> ls = new List<vip_function_eff_config>();
			var joList = LitJson.JsonMapper.ToObject(jinfo);
			string __key = "null";
			for (int i = 0; i < joList.Count; i++)
			{
				var josub = joList[i];
				try{
					__key = josub[0].ToString();
					vip_function_eff_config __vo = new vip_function_eff_config();
					
					// Only column 0 is read; any other values in a row are ignored.
					__vo.Id = josub[0]==null?0:int.Parse(josub[0].ToString());
					ls.Add(__vo);
				}
				catch(Exception e){
					IncClass.tipWin("message:" + e.Message + "\n" + "vip_function_eff_config配置有错误数据" + "\n" +" Key:" + __key + "  数据配置有误");
				}
			}
			__vip_function_eff_config = ls;
		}
		return __vip_function_eff_config;
	}

	public static vip_function_eff_config GetObj(int id)
	{
		// On an empty list, this fallback index 0 throws.
		if (id == 0)
		{
			return GetList(false)[0];
		}

		var _obj = GetList(false).Find(n =>  n.Id == id);
		if (_obj == null)
		{
			return GetList(false)[0];
		}
		return _obj;
	}

}
