/*
 * Loads battle_type_config.json into a cached list of rows, taking Id, Macro and Name from cells
 * 0, 1 and 2. GetList builds the cache, reporting any row that throws and carrying on with the
 * next one; GetObj returns the row with the given Id, or else the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class battle_type_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	/// <summary>
	/// Macro
	/// </summary>
	public String Macro = String.Empty;

	/// <summary>
	/// Name
	/// </summary>
	public String Name = String.Empty;

	public battle_type_config()
	{
	}
	
	private static List<battle_type_config> __battle_type_config = null;
	public static List<battle_type_config> GetList(bool isRef = false)
	{
		if (__battle_type_config == null || isRef)
		{
			String json = IncClass.getJosnStr("battle_type_config.json");
			List<battle_type_config> ls = new List<battle_type_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					battle_type_config tls = new battle_type_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			// Macro and Name are stored only as text; a JSON null cell gives an empty string.
			tls.Macro = item[1] == null ? String.Empty : item[1].ToString();
			tls.Name = item[2] == null ? String.Empty : item[2].ToString();
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbattle_type_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__battle_type_config = ls;
		}
		return __battle_type_config;
	}

	public static battle_type_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		// Returns the first row whose Id matches.
		battle_type_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
