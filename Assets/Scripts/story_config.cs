/*
 * Loads story_config.json into a static list of Id-only rows and serves lookups by Id. The file is
 * read on the first GetList or GetObj call.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsStory_config.story_config
// 剧情表
//////////////////////////////////////////////////
public class story_config
{
	private static List<story_config> __story_config = null;
	public int Id;
	public static List<story_config> GetList(bool isRef = false)
	{
		if (__story_config == null || isRef)
		{
			string str = IncClass.getJosnStr("story_config.json");
			List<story_config> lis = new List<story_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					story_config m_story_config = new story_config();
					// A null column gives Id 0. GetObj(0) returns the first row without searching
					// for Id 0, so an Id-0 row in any other position is never returned by GetObj.
					m_story_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_story_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nstory_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__story_config = lis;
		}
		return __story_config;
	}
	public static story_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		story_config item = GetList(false).Find(delegate(story_config m) { return m.Id == id; });
		if (item == null)
		{
			// Unknown ids give the first row rather than null.
			return GetList(false)[0];
		}
		return item;
	}
}
