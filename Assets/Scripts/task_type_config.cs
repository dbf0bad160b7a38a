/*
 * Loads task type rows (Id, Name, Counter_Id) from task_type_config.json into a static cache and
 * finds them by Id. GetList maps columns 0 to 2 by position and skips rows that fail to parse.
 * GetObj triggers the load on first use.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsTask_type_config.task_type_config
// 任务类型表
//////////////////////////////////////////////////
public class task_type_config
{
	private static List<task_type_config> __task_type_config = null;
	public int Id;
	public string Name = string.Empty;
	public int Counter_Id;
	public static List<task_type_config> GetList(bool isRef = false)
	{
		if (__task_type_config == null || isRef)
		{
			string str = IncClass.getJosnStr("task_type_config.json");
			List<task_type_config> lis = new List<task_type_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					task_type_config m_task_type_config = new task_type_config();
					m_task_type_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					// Name keeps the column text; a null column gives an empty string.
					m_task_type_config.Name = jsonItem[1] == null ? string.Empty : jsonItem[1].ToString();
					// A Counter_Id of "abc" throws FormatException and drops the whole row, Name
					// included.
					m_task_type_config.Counter_Id = jsonItem[2] == null ? 0 : int.Parse(jsonItem[2].ToString());

					lis.Add(m_task_type_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\ntask_type_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__task_type_config = lis;
		}
		return __task_type_config;
	}
	public static task_type_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		// Find scans in file order, so the first row with a matching Id is returned.
		task_type_config item = GetList(false).Find(delegate(task_type_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
