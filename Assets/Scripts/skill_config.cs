/*
 * Loads the skill table from skill_config.json once into a static list and finds skills by their
 * short Id. Each JSON row is an array whose columns GetList maps by index onto fields. A row whose
 * values fail to parse is dropped after its error is shown through tipWin.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsSkill_config.skill_config
// 技能
//////////////////////////////////////////////////
public class skill_config
{
	private static List<skill_config> __skill_config = null;
	public short Id;
	public int SkillType;
	public bool IsPercent;
	public string Macro = string.Empty;
	public string Name = string.Empty;
	public string Info = string.Empty;
	public static List<skill_config> GetList(bool isRef = false)
	{
		if (__skill_config == null || isRef)
		{
			string str = IncClass.getJosnStr("skill_config.json");
			List<skill_config> lis = new List<skill_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					skill_config m_skill_config = new skill_config();
					// short.Parse limits Id to -32768..32767, so "40000" throws and drops the row.
					m_skill_config.Id = jsonItem[0] == null ? (short)0 : short.Parse(jsonItem[0].ToString());
					m_skill_config.Macro = jsonItem[1] == null ? string.Empty : jsonItem[1].ToString();
					m_skill_config.Name = jsonItem[2] == null ? string.Empty : jsonItem[2].ToString();
					m_skill_config.Info = jsonItem[3] == null ? string.Empty : jsonItem[3].ToString();
					// The JSON holds SkillType at column 4 and IsPercent at column 5, after the
					// text columns, which differs from the field order.
					m_skill_config.SkillType = jsonItem[4] == null ? 0 : int.Parse(jsonItem[4].ToString());
					m_skill_config.IsPercent = jsonItem[5] == null ? false : (jsonItem[5].ToString() == "1");

					lis.Add(m_skill_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nskill_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			// This line is reached only when ToObject succeeded, so malformed JSON leaves the
			// previous cache untouched.
			__skill_config = lis;
		}
		return __skill_config;
	}
	public static skill_config GetObj(short id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		skill_config item = GetList(false).Find(delegate(skill_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
