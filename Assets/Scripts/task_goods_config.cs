/*
 * Loads task_goods_config.json once into a static list of Id-only rows and answers Id lookups from
 * it. Id 0 or an unknown id returns the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsTask_goods_config.task_goods_config
// 任务物品表
//////////////////////////////////////////////////
public class task_goods_config
{
	private static List<task_goods_config> __task_goods_config = null;
	public int Id;
	public static List<task_goods_config> GetList(bool isRef = false)
	{
		if (__task_goods_config == null || isRef)
		{
			string str = IncClass.getJosnStr("task_goods_config.json");
			List<task_goods_config> lis = new List<task_goods_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					task_goods_config m_task_goods_config = new task_goods_config();
					// int.Parse accepts values up to 2147483647, so "3000000000" overflows and the
					// row is reported and skipped.
					m_task_goods_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_task_goods_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\ntask_goods_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			// Even if every row failed, an empty list is cached here, and a later GetObj then
			// throws on [0].
			__task_goods_config = lis;
		}
		return __task_goods_config;
	}
	public static task_goods_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList(false)[0];
		}
		task_goods_config item = GetList(false).Find(delegate(task_goods_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
