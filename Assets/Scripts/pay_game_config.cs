/*
 * Loads columns 0 to 23 of each row in pay_game_config.json into a static list of pay_game_config
 * objects and returns one by Id. GetList parses the cells by position into ints, strings and a
 * single bool, reports any row that throws through IncClass.tipWin and drops it, then caches the
 * rows that remain. GetObj searches that list and falls back to its first element.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class pay_game_config
{
	public int Id;

	public int State;

	public int NeedRMB;

	public int FrontId;

	public int GoodsId;

	public int GoodsSortId;

	public int GoodNum;

	public int GetMoney;

	public int GiftMoney_One;

	public int GiftMoney;

	public int DayNum;

	public int VipLv;

	public bool IsFrist;

	public int MinPayRmb;

	public int MaxPayRmb;

	public int CoolTime;

	public int VipExp;

	public string Name = string.Empty;

	public string Info = string.Empty;

	public string Pic = string.Empty;

	public string ProductID = string.Empty;

	public string RigIdArr = string.Empty;

	public string PlatMinMaxArr = string.Empty;

	public string PromotionType = string.Empty;

	public  pay_game_config()
	{
	}

	private static List<pay_game_config> __pay_game_config = null;

	public static List<pay_game_config> GetList(bool isRef = false)
	{
		if (__pay_game_config == null || isRef)
		{
			string _jsStr = IncClass.getJosnStr("pay_game_config.json");
			List<pay_game_config> ret = new List<pay_game_config>();
			
			JsonData jd = JsonMapper.ToObject(_jsStr);
			string Key = "null";

			for (int i=0; i<jd.Count; i++)
			{
				JsonData _jsData = jd[i];

				try
				{
					Key = _jsData[0].ToString();

					pay_game_config temp = new pay_game_config();
					temp.Id = _jsData[0]== null ? 0:int.Parse(_jsData[0].ToString());
					temp.State = _jsData[1]== null ? 0:int.Parse(_jsData[1].ToString());
					temp.Name =_jsData[2]== null ? string.Empty:_jsData[2].ToString();
					temp.Info =_jsData[3]== null ? string.Empty:_jsData[3].ToString();
					// NeedRMB and the other money columns must be whole numbers; a cell such as
					// "6.5" fails int.Parse and drops the row.
					temp.NeedRMB = _jsData[4]== null ? 0:int.Parse(_jsData[4].ToString());
					temp.FrontId = _jsData[5]== null ? 0:int.Parse(_jsData[5].ToString());
					temp.GoodsId = _jsData[6]== null ? 0:int.Parse(_jsData[6].ToString());
					temp.GoodsSortId = _jsData[7]== null ? 0:int.Parse(_jsData[7].ToString());
					temp.GoodNum = _jsData[8]== null ? 0:int.Parse(_jsData[8].ToString());
					temp.GetMoney = _jsData[9]== null ? 0:int.Parse(_jsData[9].ToString());
					temp.GiftMoney_One = _jsData[10]== null ? 0:int.Parse(_jsData[10].ToString());
					temp.GiftMoney = _jsData[11]== null ? 0:int.Parse(_jsData[11].ToString());
					temp.Pic =_jsData[12]== null ? string.Empty:_jsData[12].ToString();
					temp.DayNum = _jsData[13]== null ? 0:int.Parse(_jsData[13].ToString());
					// ProductID is kept as text, so leading zeros or letters survive, unlike the
					// int columns.
					temp.ProductID =_jsData[14]== null ? string.Empty:_jsData[14].ToString();
					temp.VipLv = _jsData[15]== null ? 0:int.Parse(_jsData[15].ToString());
					// IsFrist is true only when the cell text is exactly "1".
					temp.IsFrist = _jsData[16]== null ? false:_jsData[16].ToString() == "1";
					// MinPayRmb and MaxPayRmb are stored as read; nothing here checks that the
					// minimum is at most the maximum.
					temp.MinPayRmb = _jsData[17]== null ? 0:int.Parse(_jsData[17].ToString());
					temp.MaxPayRmb = _jsData[18]== null ? 0:int.Parse(_jsData[18].ToString());
					temp.CoolTime = _jsData[19]== null ? 0:int.Parse(_jsData[19].ToString());
					// RigIdArr and PlatMinMaxArr are kept as the raw cell text and are not split
					// here.
					temp.RigIdArr =_jsData[20]== null ? string.Empty:_jsData[20].ToString();
					temp.VipExp = _jsData[21]== null ? 0:int.Parse(_jsData[21].ToString());
					temp.PlatMinMaxArr =_jsData[22]== null ? string.Empty:_jsData[22].ToString();
					temp.PromotionType =_jsData[23]== null ? string.Empty:_jsData[23].ToString();

					ret.Add(temp);
				}
				catch (Exception e)
				{
					IncClass.tipWin("message:"+e.Message +"\n"+"pay_game_config配置有错误数据\n Key:" + Key + "  数据配置有误");
				}
				
			}
			
			// The cache is replaced only after every row has been tried, so a reload that hits bad
			// rows yields a shorter list rather than keeping the old one.
			__pay_game_config = ret;
		}
		return __pay_game_config;
	}
    /// <summary>
    /// GetObj(0) returns the first parsed pay row, as does any unknown Id; an empty list makes both
    /// paths throw on [0].
    /// </summary>
    public static pay_game_config GetObj(int id)
	{
		if (id == 0)
		{
			return GetList()[0];
		}
		pay_game_config obj = GetList().Find(n => n.Id == id);
		if (obj == null)
		{
			return GetList()[0];
		}
		return obj;
	}
}
