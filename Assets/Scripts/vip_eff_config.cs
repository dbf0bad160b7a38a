/*
 * Loads vip_eff_config.json into a static cached list and finds rows by an sbyte Id. GetList
 * parses five columns per JSON row by index, and reports and skips rows that fail. GetObj loads
 * the list on first use.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsVip_eff_config.vip_eff_config
// Vip属性
//////////////////////////////////////////////////
public class vip_eff_config
{
	private static List<vip_eff_config> __vip_eff_config = null;
	public sbyte Id;
	public string Pic = string.Empty;
	public string Des = string.Empty;
	public string ShowInfo = string.Empty;
	public bool IsScore;
	public static List<vip_eff_config> GetList(bool isRef = false)
	{
		if (__vip_eff_config == null || isRef)
		{
			string str = IncClass.getJosnStr("vip_eff_config.json");
			List<vip_eff_config> lis = new List<vip_eff_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					vip_eff_config m_vip_eff_config = new vip_eff_config();
					// Id is sbyte, so the table can only hold ids from -128 to 127; an Id of "130"
					// throws and the row is dropped.
					m_vip_eff_config.Id = jsonItem[0] == null ? (sbyte)0 : sbyte.Parse(jsonItem[0].ToString());
					m_vip_eff_config.Pic = jsonItem[1] == null ? string.Empty : jsonItem[1].ToString();
					m_vip_eff_config.Des = jsonItem[2] == null ? string.Empty : jsonItem[2].ToString();
					m_vip_eff_config.ShowInfo = jsonItem[3] == null ? string.Empty : jsonItem[3].ToString();
					// IsScore becomes true only for the exact text "1".
					m_vip_eff_config.IsScore = jsonItem[4] == null ? false : (jsonItem[4].ToString() == "1");

					lis.Add(m_vip_eff_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nvip_eff_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__vip_eff_config = lis;
		}
		return __vip_eff_config;
	}
	/// <summary>
	/// Takes an sbyte to match Id. Id 0 or no match returns the first row, and an empty list
	/// throws.
	/// </summary>
	public static vip_eff_config GetObj(sbyte id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		vip_eff_config item = GetList(false).Find(delegate(vip_eff_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
