/*
 * Loads the aa_send_server_config JSON table once into a static list of rows that hold only an Id,
 * and looks rows up by that Id. GetList reads each row by position, reports and skips rows that
 * fail, and caches the result; GetObj reads through GetList.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class aa_send_server_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public aa_send_server_config()
	{
	}
	
	private static List<aa_send_server_config> __aa_send_server_config = null;
	public static List<aa_send_server_config> GetList(bool isRef = false)
	{
		if (__aa_send_server_config == null || isRef)
		{
			String json = IncClass.getJosnStr("aa_send_server_config.json");
			List<aa_send_server_config> ls = new List<aa_send_server_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					aa_send_server_config tls = new aa_send_server_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\naa_send_server_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__aa_send_server_config = ls;
		}
		return __aa_send_server_config;
	}

	public static aa_send_server_config GetObj(Int32 id)
	{
		// Id 0 and an unknown id both fall back to the first row; an empty table makes this index
		// throw.
		if (id == 0)
		{
			return GetList()[0];
		}
		aa_send_server_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
