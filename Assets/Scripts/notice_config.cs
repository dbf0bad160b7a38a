/*
 * Keeps the Id and Info columns of notice_config.json in a cached list and returns a notice by Id,
 * falling back to the first notice.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class notice_config
{
	public int Id;

	public string Info = string.Empty;

	public  notice_config()
	{
	}

	private static List<notice_config> __notice_config = null;

	public static List<notice_config> GetList(bool isRef = false)
	{
		if (__notice_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("notice_config.json");
			List<notice_config> ret = new List<notice_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					notice_config temp = new notice_config();
					// Column 0 must parse as an int; column 1 is kept as its text, and a JSON null
					// becomes string.Empty.
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());
					temp.Info =_jsData[1]== null ? string.Empty:_jsData[1].ToString();

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"notice_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			__notice_config = ret;
		}
		return __notice_config;
	}
    /// <summary>
    /// With notices 1 and 2 cached in that order, GetObj(2) returns notice 2 and GetObj(9) returns
    /// notice 1.
    /// </summary>
    public static notice_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		notice_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
