/*
 * Loads the task table from task_config.json into a static list and finds tasks by Id. Each JSON
 * row is an array read at indices 0 to 28, from Id to atk_map_res_id. A row with an unparsable
 * column is reported through tipWin and left out. GetObj loads the list on first use and falls
 * back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsTask_config.task_config
// 任务表
//////////////////////////////////////////////////
public class task_config
{
	private static List<task_config> __task_config = null;
	public int Id;
	public sbyte Task_TypeId;
	public short Task_SortId;
	public sbyte Rank;
	public string StrTitle = string.Empty;
	public string StrDescription = string.Empty;
	public string StrInfo = string.Empty;
	public int FrontTaskId;
	public int AutoAccTaskId;
	public int LimitLv;
	public string LimitBuildArr = string.Empty;
	public int LimitGuildLv;
	public int GameMoney;
	public int Exp;
	public int Money;
	public int Metal;
	public int Particle;
	public int LeagueHonor;
	public int LeagueMoney;
	public int Tool;
	public int NeedNum;
	public int Order;
	public int GoodsSortId;
	public int ActiveNum;
	public string TaskBg = string.Empty;
	public int Time;
	public int NewGuideStep;
	public int NewGuideSortId;
	public int atk_map_res_id;
	public static List<task_config> GetList(bool isRef = false)
	{
		// The list is rebuilt from the file on the first call or when isRef is true; otherwise the
		// cached instance is returned as is.
		if (__task_config == null || isRef)
		{
			string str = IncClass.getJosnStr("task_config.json");
			List<task_config> lis = new List<task_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					// The key for the error text comes from column 0 before any parsing, so a bad
					// Exp value still names its task.
					temp = jsonItem[0].ToString();
					task_config m_task_config = new task_config();
					m_task_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					// Task_TypeId and Rank are sbyte, so values above 127 throw; Task_SortId is
					// short and tops out at 32767.
					m_task_config.Task_TypeId = jsonItem[1] == null ? (sbyte)0 : sbyte.Parse(jsonItem[1].ToString());
					m_task_config.Task_SortId = jsonItem[2] == null ? (short)0 : short.Parse(jsonItem[2].ToString());
					m_task_config.Rank = jsonItem[3] == null ? (sbyte)0 : sbyte.Parse(jsonItem[3].ToString());
					// Text columns keep the JSON text unchanged; only a null column becomes an
					// empty string.
					m_task_config.StrTitle = jsonItem[4] == null ? string.Empty : jsonItem[4].ToString();
					m_task_config.StrDescription = jsonItem[5] == null ? string.Empty : jsonItem[5].ToString();
					m_task_config.StrInfo = jsonItem[6] == null ? string.Empty : jsonItem[6].ToString();
					m_task_config.FrontTaskId = jsonItem[7] == null ? 0 : int.Parse(jsonItem[7].ToString());
					m_task_config.AutoAccTaskId = jsonItem[8] == null ? 0 : int.Parse(jsonItem[8].ToString());
					m_task_config.LimitLv = jsonItem[9] == null ? 0 : int.Parse(jsonItem[9].ToString());
					// LimitBuildArr is kept as one unsplit string.
					m_task_config.LimitBuildArr = jsonItem[10] == null ? string.Empty : jsonItem[10].ToString();
					m_task_config.LimitGuildLv = jsonItem[11] == null ? 0 : int.Parse(jsonItem[11].ToString());
					m_task_config.GameMoney = jsonItem[12] == null ? 0 : int.Parse(jsonItem[12].ToString());
					m_task_config.Exp = jsonItem[13] == null ? 0 : int.Parse(jsonItem[13].ToString());
					m_task_config.Money = jsonItem[14] == null ? 0 : int.Parse(jsonItem[14].ToString());
					m_task_config.Metal = jsonItem[15] == null ? 0 : int.Parse(jsonItem[15].ToString());
					m_task_config.Particle = jsonItem[16] == null ? 0 : int.Parse(jsonItem[16].ToString());
					m_task_config.LeagueHonor = jsonItem[17] == null ? 0 : int.Parse(jsonItem[17].ToString());
					m_task_config.LeagueMoney = jsonItem[18] == null ? 0 : int.Parse(jsonItem[18].ToString());
					m_task_config.Tool = jsonItem[19] == null ? 0 : int.Parse(jsonItem[19].ToString());
					// int.Parse rejects text like "1.5" or "" with a FormatException, which drops
					// the row just as an overflow does.
					m_task_config.NeedNum = jsonItem[20] == null ? 0 : int.Parse(jsonItem[20].ToString());
					m_task_config.Order = jsonItem[21] == null ? 0 : int.Parse(jsonItem[21].ToString());
					m_task_config.GoodsSortId = jsonItem[22] == null ? 0 : int.Parse(jsonItem[22].ToString());
					m_task_config.ActiveNum = jsonItem[23] == null ? 0 : int.Parse(jsonItem[23].ToString());
					m_task_config.TaskBg = jsonItem[24] == null ? string.Empty : jsonItem[24].ToString();
					m_task_config.Time = jsonItem[25] == null ? 0 : int.Parse(jsonItem[25].ToString());
					m_task_config.NewGuideStep = jsonItem[26] == null ? 0 : int.Parse(jsonItem[26].ToString());
					m_task_config.NewGuideSortId = jsonItem[27] == null ? 0 : int.Parse(jsonItem[27].ToString());
					// A row shorter than 29 entries fails here or earlier when the index runs past
					// its end, so it is reported and skipped too.
					m_task_config.atk_map_res_id = jsonItem[28] == null ? 0 : int.Parse(jsonItem[28].ToString());

					lis.Add(m_task_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\ntask_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__task_config = lis;
		}
		return __task_config;
	}
	public static task_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		// This is a linear search on each call; with duplicate ids the earlier row wins.
		task_config item = GetList(false).Find(delegate(task_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
