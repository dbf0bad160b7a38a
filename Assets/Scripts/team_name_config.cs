/*
 * Loads team_name_config.json into a static list of Id-only rows, parsing column 0 of each JSON
 * array row. Rows are looked up by Id, and the list is loaded on first use.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsTeam_name_config.team_name_config
// 战队包含的所有名字表
//////////////////////////////////////////////////
public class team_name_config
{
	private static List<team_name_config> __team_name_config = null;
	public int Id;
	public static List<team_name_config> GetList(bool isRef = false)
	{
		if (__team_name_config == null || isRef)
		{
			string str = IncClass.getJosnStr("team_name_config.json");
			List<team_name_config> lis = new List<team_name_config>();
			// Malformed JSON throws from ToObject outside the try, so the exception reaches the
			// caller instead of tipWin.
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					team_name_config m_team_name_config = new team_name_config();
					m_team_name_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_team_name_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nteam_name_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__team_name_config = lis;
		}
		return __team_name_config;
	}
	public static team_name_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		team_name_config item = GetList(false).Find(delegate(team_name_config m) { return m.Id == id; });
		if (item == null)
		{
			// An unknown id yields the first row, so callers cannot tell a miss from a hit on that
			// row.
			return GetList(false)[0];
		}
		return item;
	}
}
