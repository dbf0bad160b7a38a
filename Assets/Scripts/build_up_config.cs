/*
 * Loads the build_up_config table, reading all fields from fixed cells 0 to 15. Each row holds
 * Build_Sort_Id, RigId, NeedTime, Lv, Pic, the costs NeedGameMoney, NeedParticle and NeedMetal,
 * GameMoney, two effect amount/id pairs, EquipId and a FrontBuildLv string. GetList parses and
 * caches the rows, dropping any row with a bad cell after a popup; GetObj finds a row by its Int32
 * Id.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class build_up_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	/// <summary>
	/// Build_Sort_Id
	/// </summary>
	public Int16 Build_Sort_Id;

	/// <summary>
	/// RigId
	/// </summary>
	public Int32 RigId;

	/// <summary>
	/// NeedTime
	/// </summary>
	public Int32 NeedTime;

	/// <summary>
	/// Lv
	/// </summary>
	public Int32 Lv;

	/// <summary>
	/// Pic
	/// </summary>
	public String Pic = String.Empty;

	/// <summary>
	/// NeedGameMoney
	/// </summary>
	public Int32 NeedGameMoney;

	/// <summary>
	/// NeedParticle
	/// </summary>
	public Int32 NeedParticle;

	/// <summary>
	/// NeedMetal
	/// </summary>
	public Int32 NeedMetal;

	/// <summary>
	/// GameMoney
	/// </summary>
	public Int32 GameMoney;

	/// <summary>
	/// EffNum1
	/// </summary>
	public Int32 EffNum1;

	/// <summary>
	/// EffId1
	/// </summary>
	public Int32 EffId1;

	/// <summary>
	/// EffNum2
	/// </summary>
	public Int32 EffNum2;

	/// <summary>
	/// EffId2
	/// </summary>
	public Int32 EffId2;

	/// <summary>
	/// EquipId
	/// </summary>
	public Int32 EquipId;

	/// <summary>
	/// FrontBuildLv
	/// </summary>
	public String FrontBuildLv = String.Empty;

	public build_up_config()
	{
	}
	
	private static List<build_up_config> __build_up_config = null;
	public static List<build_up_config> GetList(bool isRef = false)
	{
		if (__build_up_config == null || isRef)
		{
			String json = IncClass.getJosnStr("build_up_config.json");
			List<build_up_config> ls = new List<build_up_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					// The key is taken before any parsing, so the popup names the Id of a row that
					// fails on a later cell, such as cell 9.
					key = item[0].ToString();
					build_up_config tls = new build_up_config();
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			// Build_Sort_Id is Int16 while the other ids are Int32, so a value above 32767 drops
			// the row.
			tls.Build_Sort_Id = item[1] == null ? (Int16)0 : Int16.Parse(item[1].ToString());
			tls.RigId = item[2] == null ? (Int32)0 : Int32.Parse(item[2].ToString());
			tls.NeedTime = item[3] == null ? (Int32)0 : Int32.Parse(item[3].ToString());
			tls.Lv = item[4] == null ? (Int32)0 : Int32.Parse(item[4].ToString());
			tls.Pic = item[5] == null ? String.Empty : item[5].ToString();
			tls.NeedGameMoney = item[6] == null ? (Int32)0 : Int32.Parse(item[6].ToString());
			tls.NeedParticle = item[7] == null ? (Int32)0 : Int32.Parse(item[7].ToString());
			tls.NeedMetal = item[8] == null ? (Int32)0 : Int32.Parse(item[8].ToString());
			tls.GameMoney = item[9] == null ? (Int32)0 : Int32.Parse(item[9].ToString());
			// Each effect pair is read amount first and then id, from cells 10/11 and 12/13; both
			// are plain Int32, so swapped JSON columns would exchange amount and id without any
			// error.
			tls.EffNum1 = item[10] == null ? (Int32)0 : Int32.Parse(item[10].ToString());
			tls.EffId1 = item[11] == null ? (Int32)0 : Int32.Parse(item[11].ToString());
			tls.EffNum2 = item[12] == null ? (Int32)0 : Int32.Parse(item[12].ToString());
			tls.EffId2 = item[13] == null ? (Int32)0 : Int32.Parse(item[13].ToString());
			tls.EquipId = item[14] == null ? (Int32)0 : Int32.Parse(item[14].ToString());
			// FrontBuildLv is kept as raw text. It is the last cell, so a row with only 15 cells
			// throws on this index and is skipped.
			tls.FrontBuildLv = item[15] == null ? String.Empty : item[15].ToString();
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbuild_up_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__build_up_config = ls;
		}
		return __build_up_config;
	}

	public static build_up_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		// An id of 0 never reaches this search, because it returns the first row above.
		build_up_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
