/*
 * Caches build_config.json as rows read by position from cells 0 to 5: an Int16 Id and
 * BuildSortId, an unparsed BattleXYArr string, and the Int32 columns IsPlanet, NeedUserLv and
 * Need_Task_Id. GetObj takes an Int16 id to match the Id field and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class build_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int16 Id;

	/// <summary>
	/// BuildSortId
	/// </summary>
	public Int16 BuildSortId;

	/// <summary>
	/// BattleXYArr
	/// </summary>
	public String BattleXYArr = String.Empty;

	/// <summary>
	/// IsPlanet
	/// </summary>
	public Int32 IsPlanet;

	/// <summary>
	/// NeedUserLv
	/// </summary>
	public Int32 NeedUserLv;

	/// <summary>
	/// Need_Task_Id
	/// </summary>
	public Int32 Need_Task_Id;

	public build_config()
	{
	}
	
	private static List<build_config> __build_config = null;
	public static List<build_config> GetList(bool isRef = false)
	{
		if (__build_config == null || isRef)
		{
			String json = IncClass.getJosnStr("build_config.json");
			List<build_config> ls = new List<build_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					build_config tls = new build_config();
			// Id and BuildSortId are Int16, so a cell above 32767 throws OverflowException and the
			// row is skipped after a popup.
			tls.Id = item[0] == null ? (Int16)0 : Int16.Parse(item[0].ToString());
			tls.BuildSortId = item[1] == null ? (Int16)0 : Int16.Parse(item[1].ToString());
			// The text is stored as it is, with no parsing here.
			tls.BattleXYArr = item[2] == null ? String.Empty : item[2].ToString();
			// IsPlanet is read as an integer, not mapped to a bool the way IsBattle is in
			// build_sort_config.
			tls.IsPlanet = item[3] == null ? (Int32)0 : Int32.Parse(item[3].ToString());
			tls.NeedUserLv = item[4] == null ? (Int32)0 : Int32.Parse(item[4].ToString());
			tls.Need_Task_Id = item[5] == null ? (Int32)0 : Int32.Parse(item[5].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbuild_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__build_config = ls;
		}
		return __build_config;
	}

	public static build_config GetObj(Int16 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		build_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
