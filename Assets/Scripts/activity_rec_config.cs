/*
 * Holds the activity_rec_config table, read from fixed cell positions 0 to 7 of each JSON row: Id,
 * Info text, WeekDay, GoodsId, GoodsSortId, Num, VipExp and VipRecNum. GetList parses and caches
 * the rows, reporting and skipping a row if any of its cells fails; GetObj looks up by Id and
 * defaults to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class activity_rec_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int32 Id;

	/// <summary>
	/// Info
	/// </summary>
	public String Info = String.Empty;

	/// <summary>
	/// WeekDay
	/// </summary>
	public SByte WeekDay;

	/// <summary>
	/// GoodsId
	/// </summary>
	public Int32 GoodsId;

	/// <summary>
	/// GoodsSortId
	/// </summary>
	public SByte GoodsSortId;

	/// <summary>
	/// Num
	/// </summary>
	public Int32 Num;

	/// <summary>
	/// VipExp
	/// </summary>
	public Int32 VipExp;

	/// <summary>
	/// VipRecNum
	/// </summary>
	public Int32 VipRecNum;

	public activity_rec_config()
	{
	}
	
	private static List<activity_rec_config> __activity_rec_config = null;
	public static List<activity_rec_config> GetList(bool isRef = false)
	{
		if (__activity_rec_config == null || isRef)
		{
			String json = IncClass.getJosnStr("activity_rec_config.json");
			List<activity_rec_config> ls = new List<activity_rec_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					activity_rec_config tls = new activity_rec_config();
			// Cells are read strictly by position, so inserting a column in the JSON shifts every
			// later field.
			tls.Id = item[0] == null ? (Int32)0 : Int32.Parse(item[0].ToString());
			tls.Info = item[1] == null ? String.Empty : item[1].ToString();
			// WeekDay and GoodsSortId are parsed as SByte, so a cell outside -128 to 127, such as
			// 200, throws OverflowException and the whole row is dropped.
			tls.WeekDay = item[2] == null ? (SByte)0 : SByte.Parse(item[2].ToString());
			tls.GoodsId = item[3] == null ? (Int32)0 : Int32.Parse(item[3].ToString());
			tls.GoodsSortId = item[4] == null ? (SByte)0 : SByte.Parse(item[4].ToString());
			tls.Num = item[5] == null ? (Int32)0 : Int32.Parse(item[5].ToString());
			tls.VipExp = item[6] == null ? (Int32)0 : Int32.Parse(item[6].ToString());
			tls.VipRecNum = item[7] == null ? (Int32)0 : Int32.Parse(item[7].ToString());
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nactivity_rec_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__activity_rec_config = ls;
		}
		return __activity_rec_config;
	}

	public static activity_rec_config GetObj(Int32 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		// When Ids repeat, the earliest row is the one returned.
		activity_rec_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
