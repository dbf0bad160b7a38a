/*
 * Loads user_up_config.json into a static list of rows holding Id, Lv and ExtraInfoGift. Rows are
 * looked up by Id, with the first row as the fallback. GetList does the lazy load that GetObj
 * relies on.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsUser_up_config.user_up_config
// 玩家升级
//////////////////////////////////////////////////
public class user_up_config
{
	private static List<user_up_config> __user_up_config = null;
	public int Id;
	public int Lv;
	public string ExtraInfoGift = string.Empty;
	public static List<user_up_config> GetList(bool isRef = false)
	{
		if (__user_up_config == null || isRef)
		{
			string str = IncClass.getJosnStr("user_up_config.json");
			List<user_up_config> lis = new List<user_up_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					// If this read throws, temp keeps the previous row's key for the error text.
					temp = jsonItem[0].ToString();
					user_up_config m_user_up_config = new user_up_config();
					m_user_up_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					// Lv is its own column, separate from Id; GetObj searches by Id only.
					m_user_up_config.Lv = jsonItem[1] == null ? 0 : int.Parse(jsonItem[1].ToString());
					// ExtraInfoGift is kept as the raw column text.
					m_user_up_config.ExtraInfoGift = jsonItem[2] == null ? string.Empty : jsonItem[2].ToString();

					lis.Add(m_user_up_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nuser_up_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__user_up_config = lis;
		}
		return __user_up_config;
	}
	public static user_up_config GetObj(int id)
	{
		if (id == 0)
		{
			// Id 0 returns the first row directly, skipping the search.
			return GetList(false)[0];
		}
		user_up_config item = GetList(false).Find(delegate(user_up_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
