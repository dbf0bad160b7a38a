/*
 * Loads goods_sort_config.json into a cached list of goods sorts. Each sort has an sbyte Id,
 * several text fields, three flags read from "1" and several int counters. GetObj looks up a sort
 * by that sbyte Id.
 */
using System;
using System.Collections.Generic;
using LitJson;


public class goods_sort_config
{
	public sbyte Id;
	public string Macro = string.Empty;
	public string GoodsSortName = string.Empty;
	public string Pic = string.Empty;
	public bool IsPro;
	public bool IsBag;
	public string Info = string.Empty;
	public int Counter_Id;
	public int Buy_Num;
	public int LimitNum;
	public bool IsMoney;
	public int Rank;
	public goods_sort_config ()
	{

	}

	public static List<goods_sort_config> GetList (bool isRef = false)
	{
		if (__goods_sort_config == null || isRef) {
			string str = IncClass.getJosnStr ("goods_sort_config.json");
			List<goods_sort_config> list = new List<goods_sort_config> ();
			JsonData tList = JsonMapper.ToObject (str);
			// The loop continues after a caught error, so one bad sort does not stop the remaining
			// rows from loading.
			string k = "null";
		
			for (int i = 0; i < tList.Count; i++) {
				JsonData tItem = tList [i];
				try {
					k = tItem [0].ToString ();
					goods_sort_config p = new goods_sort_config ();
					// Id is parsed as sbyte, so it must lie between -128 and 127. A value such as
					// 200 throws OverflowException, and the row is reported and skipped.
					p.Id = tItem [0] == null ? (sbyte)0 : sbyte.Parse (tItem [0].ToString ());
					p.Macro = tItem [1] == null ? string.Empty : tItem [1].ToString ();
					p.GoodsSortName = tItem [2] == null ? string.Empty : tItem [2].ToString ();
					p.Pic = tItem [3] == null ? string.Empty : tItem [3].ToString ();
					// IsPro, IsBag and IsMoney are true only when the text in column 4, 5 or 10 is
					// exactly "1".
					p.IsPro = tItem [4] == null ? false : tItem [4].ToString () == "1";
					p.IsBag = tItem [5] == null ? false : tItem [5].ToString () == "1";
					p.Info = tItem [6] == null ? string.Empty : tItem [6].ToString ();
					p.Counter_Id = tItem [7] == null ? 0 : int.Parse (tItem [7].ToString ());
					p.Buy_Num = tItem [8] == null ? 0 : int.Parse (tItem [8].ToString ());
					p.LimitNum = tItem [9] == null ? 0 : int.Parse (tItem [9].ToString ());
					p.IsMoney = tItem [10] == null ? false : tItem [10].ToString () == "1";
					p.Rank = tItem [11] == null ? 0 : int.Parse (tItem [11].ToString ());
					list.Add (p);
				} catch (Exception ex) {
					IncClass.tipWin ("message:" + ex.Message + "\ngoods_sort_config配置有错误数据\n Key:" + k + "  数据配置有误");
				}
			}
			__goods_sort_config = list;
		}
		return __goods_sort_config;
	}

	private static List<goods_sort_config> __goods_sort_config = null;

	/// <summary>
	/// Takes an sbyte so it compares directly with Id. An id of 0, or one that is missing, returns
	/// the first sort.
	/// </summary>
	public static goods_sort_config GetObj (sbyte id)
	{
		if (id == 0) {
			return GetList () [0];
		}
		goods_sort_config Obj = GetList ().Find (delegate(goods_sort_config n) {
			return n.Id == id;
		});
		if (Obj == null) {
			return GetList () [0];
		}
		return Obj;
	}
}
