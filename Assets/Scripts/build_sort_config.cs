/*
 * Holds build_sort_config rows, parsed from cells 0 to 6 of each JSON row and cached in a static
 * list: an Int16 Id, Macro, Name and Info text, RigId and HeroId, and an IsBattle flag. GetList
 * rereads the file when isRef is set; GetObj looks up an Int16 id and defaults to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class build_sort_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int16 Id;

	/// <summary>
	/// Macro
	/// </summary>
	public String Macro = String.Empty;

	/// <summary>
	/// Name
	/// </summary>
	public String Name = String.Empty;

	/// <summary>
	/// Info
	/// </summary>
	public String Info = String.Empty;

	/// <summary>
	/// RigId
	/// </summary>
	public Int32 RigId;

	/// <summary>
	/// HeroId
	/// </summary>
	public Int32 HeroId;

	/// <summary>
	/// IsBattle
	/// </summary>
	public bool IsBattle;

	public build_sort_config()
	{
	}
	
	private static List<build_sort_config> __build_sort_config = null;
	public static List<build_sort_config> GetList(bool isRef = false)
	{
		if (__build_sort_config == null || isRef)
		{
			String json = IncClass.getJosnStr("build_sort_config.json");
			List<build_sort_config> ls = new List<build_sort_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					build_sort_config tls = new build_sort_config();
			// An Id above 32767 overflows Int16.Parse, and the row is reported and left out.
			tls.Id = item[0] == null ? (Int16)0 : Int16.Parse(item[0].ToString());
			tls.Macro = item[1] == null ? String.Empty : item[1].ToString();
			tls.Name = item[2] == null ? String.Empty : item[2].ToString();
			tls.Info = item[3] == null ? String.Empty : item[3].ToString();
			tls.RigId = item[4] == null ? (Int32)0 : Int32.Parse(item[4].ToString());
			tls.HeroId = item[5] == null ? (Int32)0 : Int32.Parse(item[5].ToString());
			// IsBattle is true only when the cell text is exactly "1"; "0", "true" and "2" all
			// give false, and none of them raises an exception.
			tls.IsBattle = item[6] == null ? false : item[6].ToString() == "1";
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbuild_sort_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__build_sort_config = ls;
		}
		return __build_sort_config;
	}

	public static build_sort_config GetObj(Int16 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		// Compares Int16 values; the first matching row wins.
		build_sort_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
