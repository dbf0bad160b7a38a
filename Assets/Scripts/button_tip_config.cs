/*
 * Caches button_tip_config rows read from cells 0 to 7 of each JSON row: an Int16 Id and MianId,
 * Macro and Info text, RigTypeId, Hide_Lv, button_name and a daily_refresh flag. GetList loads and
 * caches the rows, skipping rows that throw; GetObj finds an Int16 id or returns the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class button_tip_config
{
	/// <summary>
	/// Id
	/// </summary>
	public Int16 Id;

	/// <summary>
	/// MianId
	/// </summary>
	public Int16 MianId;

	/// <summary>
	/// Macro
	/// </summary>
	public String Macro = String.Empty;

	/// <summary>
	/// Info
	/// </summary>
	public String Info = String.Empty;

	/// <summary>
	/// RigTypeId
	/// </summary>
	public Int32 RigTypeId;

	/// <summary>
	/// Hide_Lv
	/// </summary>
	public Int32 Hide_Lv;

	/// <summary>
	/// button_name
	/// </summary>
	public String button_name = String.Empty;

	/// <summary>
	/// daily_refresh
	/// </summary>
	public bool daily_refresh;

	public button_tip_config()
	{
	}
	
	private static List<button_tip_config> __button_tip_config = null;
	public static List<button_tip_config> GetList(bool isRef = false)
	{
		if (__button_tip_config == null || isRef)
		{
			String json = IncClass.getJosnStr("button_tip_config.json");
			List<button_tip_config> ls = new List<button_tip_config>();
			JsonData jd = JsonMapper.ToObject(json);
			String key = "null";
			for (Int32 i = 0; i < jd.Count; i++)
			{
				JsonData item = jd[i];
				try
				{
					key = item[0].ToString();
					button_tip_config tls = new button_tip_config();
			tls.Id = item[0] == null ? (Int16)0 : Int16.Parse(item[0].ToString());
			// MianId has the same Int16 range limit as Id; either one above 32767 causes the row
			// to be reported and skipped.
			tls.MianId = item[1] == null ? (Int16)0 : Int16.Parse(item[1].ToString());
			tls.Macro = item[2] == null ? String.Empty : item[2].ToString();
			tls.Info = item[3] == null ? String.Empty : item[3].ToString();
			tls.RigTypeId = item[4] == null ? (Int32)0 : Int32.Parse(item[4].ToString());
			tls.Hide_Lv = item[5] == null ? (Int32)0 : Int32.Parse(item[5].ToString());
			tls.button_name = item[6] == null ? String.Empty : item[6].ToString();
			// daily_refresh is set only by the exact text "1"; any other value, including a JSON
			// true, gives false.
			tls.daily_refresh = item[7] == null ? false : item[7].ToString() == "1";
			ls.Add(tls);
				}
				catch (Exception ex)
				{
					IncClass.tipWin("message:" + ex.Message + "\nbutton_tip_config配置有错误数据\n Key:" + key + "  数据配置有误");
				}
			}
			__button_tip_config = ls;
		}
		return __button_tip_config;
	}

	/// <summary>
	/// Takes Int16 to match the Id type, so callers holding an int must cast.
	/// </summary>
	public static button_tip_config GetObj(Int16 id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		button_tip_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj ;
	}

}
