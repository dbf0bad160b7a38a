/*
 * Keeps the rows of skill_up_config.json, each reduced to its Id, in a static list that GetList
 * loads lazily. GetObj searches that list and falls back to its first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsSkill_up_config.skill_up_config
// 技能升级
//////////////////////////////////////////////////
public class skill_up_config
{
	private static List<skill_up_config> __skill_up_config = null;
	public int Id;
	public static List<skill_up_config> GetList(bool isRef = false)
	{
		// The cache is built on the first call or whenever isRef is true. Later calls return the
		// same list instance.
		if (__skill_up_config == null || isRef)
		{
			string str = IncClass.getJosnStr("skill_up_config.json");
			List<skill_up_config> lis = new List<skill_up_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					skill_up_config m_skill_up_config = new skill_up_config();
					m_skill_up_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_skill_up_config);
				}
				catch (Exception err)
				{
					// Reports the error with the row key, then continues with the next row.
					IncClass.tipWin("message:" + err.Message + "\nskill_up_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__skill_up_config = lis;
		}
		return __skill_up_config;
	}
	public static skill_up_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		skill_up_config item = GetList(false).Find(delegate(skill_up_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
