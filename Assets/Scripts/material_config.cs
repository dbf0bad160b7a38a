/*
 * Turns the rows of material_config.json into material_config objects, keeping them in a static
 * cache that GetList fills on demand and GetObj searches by Id. Cells are read in the column order
 * Id, Rank, Icon, MaterialSortId, MatInfo, MatName, SellPrice, Way, which differs from the field
 * order.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class material_config
{
	public int Id;

	public int Rank;

	public int MaterialSortId;

	public int SellPrice;

	public string Icon = string.Empty;

	public string MatInfo = string.Empty;

	public string MatName = string.Empty;

	public string Way = string.Empty;

	public  material_config()
	{
	}

	private static List<material_config> __material_config = null;

	public static List<material_config> GetList(bool isRef = false)
	{
		if (__material_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("material_config.json");
			List<material_config> ret = new List<material_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					material_config temp = new material_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());
					temp.Rank = _jsData[1]== null ? 0:int.Parse(_jsData[1].ToString());
					temp.Icon =_jsData[2]== null ? string.Empty:_jsData[2].ToString();
					temp.MaterialSortId = _jsData[3]== null ? 0:int.Parse(_jsData[3].ToString());
					temp.MatInfo =_jsData[4]== null ? string.Empty:_jsData[4].ToString();
					temp.MatName =_jsData[5]== null ? string.Empty:_jsData[5].ToString();
					// SellPrice goes through int.Parse on the cell text, so a value such as
					// "12.5", or one above int.MaxValue, throws and the whole row is dropped,
					// including the fields already set.
					temp.SellPrice = _jsData[6]== null ? 0:int.Parse(_jsData[6].ToString());
					temp.Way =_jsData[7]== null ? string.Empty:_jsData[7].ToString();

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"material_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__material_config = ret;
		}
		return __material_config;
	}
    /// <summary>
    /// Falls back to the first cached material when id is 0 or unmatched, so callers cannot tell a
    /// miss from a hit by checking for null.
    /// </summary>
    public static material_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		material_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
