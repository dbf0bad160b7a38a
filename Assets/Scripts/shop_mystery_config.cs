/*
 * Loads shop_mystery_config.json into a static cached list of rows that carry only an Id. GetObj
 * resolves ids against that list and loads it on first use.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsShop_mystery_config.shop_mystery_config
// 神秘商店
//////////////////////////////////////////////////
public class shop_mystery_config
{
	private static List<shop_mystery_config> __shop_mystery_config = null;
	public int Id;
	public static List<shop_mystery_config> GetList(bool isRef = false)
	{
		if (__shop_mystery_config == null || isRef)
		{
			string str = IncClass.getJosnStr("shop_mystery_config.json");
			List<shop_mystery_config> lis = new List<shop_mystery_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					// temp is the row key shown if this row fails. If reading column 0 itself
					// throws, temp still holds the previous row's key.
					temp = jsonItem[0].ToString();
					shop_mystery_config m_shop_mystery_config = new shop_mystery_config();
					m_shop_mystery_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());

					lis.Add(m_shop_mystery_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nshop_mystery_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__shop_mystery_config = lis;
		}
		return __shop_mystery_config;
	}
	public static shop_mystery_config GetObj(int id)
	{
		if (id == 0)
		{
			// Id 0 skips the search and returns the first row directly.
			return GetList(false)[0];
		}
		// With duplicate ids, Find picks the earliest row in file order.
		shop_mystery_config item = GetList(false).Find(delegate(shop_mystery_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
