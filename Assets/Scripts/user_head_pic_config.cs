/*
 * Loads user_head_pic_config.json into a static list and finds rows by Id. Each row's nine columns
 * are parsed by index. Rows with unparsable numbers are reported through tipWin and left out.
 * GetObj triggers the load on its first call.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsUser_head_pic_config.user_head_pic_config
// 玩家头像/武将id关联表
//////////////////////////////////////////////////
public class user_head_pic_config
{
	private static List<user_head_pic_config> __user_head_pic_config = null;
	public int Id;
	public int HeadPic;
	public int HeroId;
	public int HeroLv;
	public string RigId = string.Empty;
	public string RigLv = string.Empty;
	public bool is_default;
	public int UserLv;
	public int Sort;
	public static List<user_head_pic_config> GetList(bool isRef = false)
	{
		if (__user_head_pic_config == null || isRef)
		{
			string str = IncClass.getJosnStr("user_head_pic_config.json");
			List<user_head_pic_config> lis = new List<user_head_pic_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					user_head_pic_config m_user_head_pic_config = new user_head_pic_config();
					m_user_head_pic_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					m_user_head_pic_config.HeadPic = jsonItem[1] == null ? 0 : int.Parse(jsonItem[1].ToString());
					m_user_head_pic_config.HeroId = jsonItem[2] == null ? 0 : int.Parse(jsonItem[2].ToString());
					m_user_head_pic_config.HeroLv = jsonItem[3] == null ? 0 : int.Parse(jsonItem[3].ToString());
					// RigId and RigLv stay text rather than numbers, so they can hold any string
					// without failing the row.
					m_user_head_pic_config.RigId = jsonItem[4] == null ? string.Empty : jsonItem[4].ToString();
					m_user_head_pic_config.RigLv = jsonItem[5] == null ? string.Empty : jsonItem[5].ToString();
					// is_default is true only when column 6 reads exactly "1"; any other text,
					// such as "0" or "yes", gives false.
					m_user_head_pic_config.is_default = jsonItem[6] == null ? false : (jsonItem[6].ToString() == "1");
					m_user_head_pic_config.UserLv = jsonItem[7] == null ? 0 : int.Parse(jsonItem[7].ToString());
					// Sort is only stored here; the list keeps file order regardless of its value.
					m_user_head_pic_config.Sort = jsonItem[8] == null ? 0 : int.Parse(jsonItem[8].ToString());

					lis.Add(m_user_head_pic_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nuser_head_pic_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			// The cache becomes the new list only after all rows have been tried.
			__user_head_pic_config = lis;
		}
		return __user_head_pic_config;
	}
	public static user_head_pic_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		user_head_pic_config item = GetList(false).Find(delegate(user_head_pic_config m) { return m.Id == id; });
		// No match gives the first row, not null.
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
