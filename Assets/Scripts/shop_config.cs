/*
 * Reads the shop table from shop_config.json into a static cached list and finds rows by Id.
 * GetList turns each JSON array row into a shop_config by column position, and reports and skips
 * any row that fails to parse. GetObj reads through GetList, so the first lookup triggers the
 * load.
 */
using System;
using System.Collections.Generic;
using LitJson;

//////////////////////////////////////////////////
// CvsShop_config.shop_config
// 商店配置表
//////////////////////////////////////////////////
public class shop_config
{
	private static List<shop_config> __shop_config = null;
	public int Id;
	public int GoodsId;
	public string Name = string.Empty;
	public string Pic = string.Empty;
	public string Info = string.Empty;
	public sbyte GoodsSortId;
	public sbyte PriceGoodsSortId;
	public int Rank;
	public int Order;
	public int Price;
	public bool IsShow;
	public int Num;
	public int TimerNum;
	public int VipLv;
	public int GuildLv;
	public string Des = string.Empty;
	public static List<shop_config> GetList(bool isRef = false)
	{
		// When isRef is true the file is reread even if a cache exists. A new list then replaces
		// the cache, so callers holding the old list keep the old rows.
		if (__shop_config == null || isRef)
		{
			string str = IncClass.getJosnStr("shop_config.json");
			List<shop_config> lis = new List<shop_config>();
			JsonData jd = JsonMapper.ToObject(str);
			string temp = "null";
			for (int i = 0; i < jd.Count; i++)
			{
				JsonData jsonItem = jd[i];
				try
				{
					temp = jsonItem[0].ToString();
					shop_config m_shop_config = new shop_config();
					// Columns are read by position, not in field order: column 2 is GoodsSortId
					// and column 4 is Name.
					m_shop_config.Id = jsonItem[0] == null ? 0 : int.Parse(jsonItem[0].ToString());
					m_shop_config.GoodsId = jsonItem[1] == null ? 0 : int.Parse(jsonItem[1].ToString());
					// sbyte.Parse accepts only -128 to 127, so a value like "200" throws and the
					// whole row is reported and dropped.
					m_shop_config.GoodsSortId = jsonItem[2] == null ? (sbyte)0 : sbyte.Parse(jsonItem[2].ToString());
					m_shop_config.PriceGoodsSortId = jsonItem[3] == null ? (sbyte)0 : sbyte.Parse(jsonItem[3].ToString());
					m_shop_config.Name = jsonItem[4] == null ? string.Empty : jsonItem[4].ToString();
					m_shop_config.Pic = jsonItem[5] == null ? string.Empty : jsonItem[5].ToString();
					m_shop_config.Info = jsonItem[6] == null ? string.Empty : jsonItem[6].ToString();
					m_shop_config.Rank = jsonItem[7] == null ? 0 : int.Parse(jsonItem[7].ToString());
					m_shop_config.Order = jsonItem[8] == null ? 0 : int.Parse(jsonItem[8].ToString());
					m_shop_config.Price = jsonItem[9] == null ? 0 : int.Parse(jsonItem[9].ToString());
					// Only the exact text "1" yields true; "0", "true" or an empty value all yield
					// false.
					m_shop_config.IsShow = jsonItem[10] == null ? false : (jsonItem[10].ToString() == "1");
					m_shop_config.Num = jsonItem[11] == null ? 0 : int.Parse(jsonItem[11].ToString());
					m_shop_config.TimerNum = jsonItem[12] == null ? 0 : int.Parse(jsonItem[12].ToString());
					m_shop_config.VipLv = jsonItem[13] == null ? 0 : int.Parse(jsonItem[13].ToString());
					m_shop_config.GuildLv = jsonItem[14] == null ? 0 : int.Parse(jsonItem[14].ToString());
					m_shop_config.Des = jsonItem[15] == null ? string.Empty : jsonItem[15].ToString();

					lis.Add(m_shop_config);
				}
				catch (Exception err)
				{
					IncClass.tipWin("message:" + err.Message + "\nshop_config配置有错误数据\n Key:" + temp + "  数据配置有误");
				}
			}
			__shop_config = lis;
		}
		return __shop_config;
	}
	public static shop_config GetObj(int id)
	{
		// Id 0 and unmatched ids both fall back to the first loaded row. On an empty list the [0]
		// index throws.
		if (id == 0)
		{
			return GetList(false)[0];
		}
		shop_config item = GetList(false).Find(delegate(shop_config m) { return m.Id == id; });
		if (item == null)
		{
			return GetList(false)[0];
		}
		return item;
	}
}
