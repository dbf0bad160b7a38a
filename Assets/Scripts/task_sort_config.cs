/*
 * Holds the rows of task_sort_config.json, each with just an Id, in a lazily filled static list.
 * GetObj searches that list by Id.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsTask_sort_config.task_sort_config
// 任务类型表
//////////////////////////////////////////////////
public class task_sort_config
{
	private static List<task_sort_config> __task_sort_config = null;
	public int Id;
	public static List<task_sort_config> GetList(bool isRef = false)
	{
		// Rows are parsed only on the first call or when isRef is true, so repeated calls skip
		// getJosnStr entirely.
		if (__task_sort_config == null || isRef)
		{
			string str = IncClass.getJosnStr("task_sort_config.json");
			List<task_sort_config> lis = new List<task_sort_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					task_sort_config m_task_sort_config = new task_sort_config();
					m_task_sort_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_task_sort_config);
				}
				catch (Exception err)
				{
					// The error names the table and the row key; after it the loop tries the next
					// row.
					IncClass.tipWin("message:" + err.Message + "\ntask_sort_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__task_sort_config = lis;
		}
		return __task_sort_config;
	}
	public static task_sort_config GetObj(int id)
	{
		if (id == 0)
		{
			// Id 0 returns the first row without searching.
			return GetList(false)[0];
		}
		task_sort_config item = GetList(false).Find(delegate(task_sort_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
