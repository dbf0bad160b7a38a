/*
 * Caches the account_robot_config JSON table as a list of Id-only rows. GetList builds the list on
 * first use, or again when isRef is true, replacing the cached list object; GetObj searches that
 * list and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class account_robot_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	public account_robot_config()
	{
	}
	
	private static List<account_robot_config> __account_robot_config = null;
	public static List<account_robot_config> GetList(bool isRef = false)
	{
		if (__account_robot_config == null || isRef)
		{
			String json = IncClass.getJosnStr("account_robot_config.json");
			List<account_robot_config> ls = new List<account_robot_config>();
			JsonData jd = JsonMapper.ToObject(json);
			// This is filled from the first cell before any parsing so the error popup can name
			// the failing row; a failed row is left out and loading goes on.
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					account_robot_config tls = new account_robot_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\naccount_robot_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__account_robot_config = ls;
		}
		return __account_robot_config;
	}

	public static account_robot_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		account_robot_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
