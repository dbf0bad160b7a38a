/*
 * Loads the rows of unlock_fun_config.json into a static cache and finds them by Id. GetList maps
 * 13 JSON columns by position onto the fields, and reports and skips any row that fails to parse.
 * GetObj loads the cache on first use and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsUnlock_fun_config.unlock_fun_config
// 功能开启
//////////////////////////////////////////////////
public class unlock_fun_config
{
	private static List<unlock_fun_config> __unlock_fun_config = null;
	public int Id;
	public int FunId;
	public string BuildId = string.Empty;
	public int LimitLv;
	public int NewGuideStep;
	public int NewGuideSortId;
	public string Info = string.Empty;
	public string Pic = string.Empty;
	public sbyte ShowType;
	public string WinName = string.Empty;
	public string ControlName = string.Empty;
	public string OpenWinName = string.Empty;
	public int TaskId;
	public static List<unlock_fun_config> GetList(bool isRef = false)
	{
		// When isRef is true the file is reread and the cache replaced, even when the cache is
		// already filled.
		if (__unlock_fun_config == null || isRef)
		{
			string str = IncClass.getJosnStr("unlock_fun_config.json");
			List<unlock_fun_config> lis = new List<unlock_fun_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					unlock_fun_config m_unlock_fun_config = new unlock_fun_config();
					m_unlock_fun_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					m_unlock_fun_config.FunId = jsonItem[1] == null ? 0 : int.Parse(jsonItem[1].ToString());
					// BuildId is kept as text and not parsed as a number, so a value like "3,5"
					// loads without error.
					m_unlock_fun_config.BuildId = jsonItem[2] == null ? string.Empty : jsonItem[2].ToString();
					m_unlock_fun_config.LimitLv = jsonItem[3] == null ? 0 : int.Parse(jsonItem[3].ToString());
					m_unlock_fun_config.NewGuideStep = jsonItem[4] == null ? 0 : int.Parse(jsonItem[4].ToString());
					m_unlock_fun_config.NewGuideSortId = jsonItem[5] == null ? 0 : int.Parse(jsonItem[5].ToString());
					m_unlock_fun_config.Info = jsonItem[6] == null ? string.Empty : jsonItem[6].ToString();
					m_unlock_fun_config.Pic = jsonItem[7] == null ? string.Empty : jsonItem[7].ToString();
					// ShowType is sbyte, limited to -128..127; anything outside that range throws
					// and drops the row.
					m_unlock_fun_config.ShowType = jsonItem[8] == null ? (sbyte)0 : sbyte.Parse(jsonItem[8].ToString());
					// WinName, ControlName and OpenWinName are stored as raw text; a null column
					// becomes an empty string.
					m_unlock_fun_config.WinName = jsonItem[9] == null ? string.Empty : jsonItem[9].ToString();
					m_unlock_fun_config.ControlName = jsonItem[10] == null ? string.Empty : jsonItem[10].ToString();
					m_unlock_fun_config.OpenWinName = jsonItem[11] == null ? string.Empty : jsonItem[11].ToString();
					// TaskId at column 12 is the last one read, so a row needs at least 13
					// entries.
					m_unlock_fun_config.TaskId = jsonItem[12] == null ? 0 : int.Parse(jsonItem[12].ToString());

					lis.Add(m_unlock_fun_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nunlock_fun_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__unlock_fun_config = lis;
		}
		return __unlock_fun_config;
	}
	public static unlock_fun_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		// The first row with a matching Id wins; later duplicates are never returned.
		unlock_fun_config item = GetList(false).Find(delegate(unlock_fun_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
