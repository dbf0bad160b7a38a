/*
 * Loads VIP level rows from vip_function_config.json into a static cached list, reading each row's
 * fields by position, and looks rows up by Id. GetList parses the file once and reuses the cache
 * unless isRef forces a reload. GetObj falls back to the first row for id 0 or an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class vip_function_config
{
	public int Id;
	public int VipLv;
	public int Exp;
	public int NeedMoney;
	public string Pic = string.Empty;
	public string Info = string.Empty;

	static List<vip_function_config> __vip_function_config = null;

	public static List<vip_function_config> GetList(bool isRef = false)
	{
		if (__vip_function_config == null || isRef)
		{
			string jinfo = IncClass.getJosnStr("vip_function_config.json");
			List<vip_function_config> ls = new List<vip_function_config>();
			var joList = LitJson.JsonMapper.ToObject(jinfo);
			// Holds the current row's first value so the error message can name the row. If
			// reading that value throws, the previous row's key remains.
			string __key = "null";
			for (int i = 0; i < joList.Count; i++)
			{
				var josub = joList[i];
				try{
					__key = josub[0].ToString();
					vip_function_config __vo = new vip_function_config();
					
					// Column order is Id, VipLv, Exp, Pic, Info, NeedMoney. A null cell becomes 0
					// or an empty string.
					__vo.Id = josub[0]==null?0:int.Parse(josub[0].ToString());
					__vo.VipLv = josub[1]==null?0:int.Parse(josub[1].ToString());
					__vo.Exp = josub[2]==null?0:int.Parse(josub[2].ToString());
					__vo.Pic = josub[3]==null?string.Empty:josub[3].ToString();
					__vo.Info = josub[4]==null?string.Empty:josub[4].ToString();
					__vo.NeedMoney = josub[5]==null?0:int.Parse(josub[5].ToString());
					ls.Add(__vo);
				}
				catch(Exception e){
					IncClass.tipWin("message:" + e.Message + "\n" + "vip_function_config配置有错误数据" + "\n" +" Key:" + __key + "  数据配置有误");
				}
			}
			// A reload replaces the cache whole.
			__vip_function_config = ls;
		}
		return __vip_function_config;
	}

	public static vip_function_config GetObj(int id)
	{
		// Both id 0 and a miss return element 0, so an empty list throws here.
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
