/*
 * Reads goods_config.json, whose rows carry fifteen positional columns, into goods_config objects
 * and caches them in a static list. The ids, sort and parent ids, rank, prices, time and planet
 * count are parsed as int, while picture, info, name, way and extra info stay strings. GetObj
 * looks up a good by Id and falls back to the first row.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class goods_config
{
	public int Id;
	public int GoodsSortId;
	public int ParentGoodsId;
	public string Pic = string.Empty;
	public int Rank;
	public string Info = string.Empty;
	public string Name = string.Empty;
	public int Position;
	public int PayMoney;
	public int SellPrice;
	public int NeedGameMoney;
	public int Time;
	public string Way = string.Empty;
	public int PlanetNum;
	public string ExtraInfo = string.Empty;
	public goods_config ()
	{

	}

	public static List<goods_config> GetList (bool isRef = false)
	{
		if (__goods_config == null || isRef) {
			string str = IncClass.getJosnStr ("goods_config.json");
			List<goods_config> list = new List<goods_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					goods_config p = new goods_config ();
					// One bad number in any int column, such as a price written as 9.9, makes
					// int.Parse throw. The whole good is then left out of the list and reported
					// under its key.
					p.Id = tItem [0] == null ? 0 : int.Parse (tItem [0].ToString ());
					p.GoodsSortId = tItem [1] == null ? 0 : int.Parse (tItem [1].ToString ());
					p.ParentGoodsId = tItem [2] == null ? 0 : int.Parse (tItem [2].ToString ());
					p.Pic = tItem [3] == null ? string.Empty : tItem [3].ToString ();
					p.Rank = tItem [4] == null ? 0 : int.Parse (tItem [4].ToString ());
					p.Info = tItem [5] == null ? string.Empty : tItem [5].ToString ();
					p.Name = tItem [6] == null ? string.Empty : tItem [6].ToString ();
					p.Position = tItem [7] == null ? 0 : int.Parse (tItem [7].ToString ());
					p.PayMoney = tItem [8] == null ? 0 : int.Parse (tItem [8].ToString ());
					p.SellPrice = tItem [9] == null ? 0 : int.Parse (tItem [9].ToString ());
					p.NeedGameMoney = tItem [10] == null ? 0 : int.Parse (tItem [10].ToString ());
					p.Time = tItem [11] == null ? 0 : int.Parse (tItem [11].ToString ());
					p.Way = tItem [12] == null ? string.Empty : tItem [12].ToString ();
					p.PlanetNum = tItem [13] == null ? 0 : int.Parse (tItem [13].ToString ());
					p.ExtraInfo = tItem [14] == null ? string.Empty : tItem [14].ToString ();
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\ngoods_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__goods_config = list;
		}
		return __goods_config;
	}

	private static List<goods_config> __goods_config = null;

	/// <summary>
	/// Returns the cached object itself, so any change a caller makes to it is seen by every later
	/// lookup until a reload with isRef.
	/// </summary>
	public static goods_config GetObj (int id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		goods_config Obj = GetList ().Find (delegate(goods_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
