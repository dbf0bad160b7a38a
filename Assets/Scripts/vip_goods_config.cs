/*
 * Loads vip_goods_config.json into a static list cached until isRef forces a reload, keeping each
 * row's first value as Id. GetObj returns the row with a matching Id, or the first row for id 0 or
 * no match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class vip_goods_config
{
	public int Id;

	static List<vip_goods_config> __vip_goods_config = null;

	public static List<vip_goods_config> GetList(bool isRef = false)
	{
		if (__vip_goods_config == null || isRef)
		{
			string jinfo = IncClass.getJosnStr("vip_goods_config.json");
			List<vip_goods_config> ls = new List<vip_goods_config>();
			var joList = LitJson.JsonMapper.ToObject(jinfo);
			string __key = "null";
			for (int i = 0; i < joList.Count; i++)
			{
				var josub = joList[i];
				try{
					__key = josub[0].ToString();
					vip_goods_config __vo = new vip_goods_config();
					
					// A null first cell gives Id 0, which GetObj never searches for.
					__vo.Id = josub[0]==null?0:int.Parse(josub[0].ToString());
					ls.Add(__vo);
				}
				catch(Exception e){
					// The failing row is reported and skipped.
					IncClass.tipWin("message:" + e.Message + "\n" + "vip_goods_config配置有错误数据" + "\n" +" Key:" + __key + "  数据配置有误");
				}
			}
			__vip_goods_config = ls;
		}
		return __vip_goods_config;
	}

	public static vip_goods_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}

		var _obj = GetList(false).Find(n =>  n.Id == id);
		if (_obj == null)
		{
			// An empty list makes this fallback throw.
			return GetList(false)[0];
		}
		return _obj;
	}

}
