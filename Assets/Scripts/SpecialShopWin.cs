/*
 * Shows a six-slot special shop filled by the server and lets the player pay to reroll it. Start
 * sends request 13600, and requestData routes each reply by header. A 13600 reply goes to
 * getShopList, which fills the slots in order and restarts a one-second countdown. A 13601 reply
 * goes to refreshItem, which hides the buy button of the slot whose id matches. The reroll button
 * sends 13602, after a cost confirmation unless a per-user preference skips it, and when the
 * countdown passes zero the timer requests the list again, so the cycle repeats.
 */
using System;
using UnityEngine;

public class SpecialShopWin : BaseUI
{
	private ItemSpecialShopList itemSpecialShopList1;
	private ItemSpecialShopList itemSpecialShopList2;
	private ItemSpecialShopList itemSpecialShopList3;
	private ItemSpecialShopList itemSpecialShopList4;
	private ItemSpecialShopList itemSpecialShopList5;
	private ItemSpecialShopList itemSpecialShopList6;
	private UILabel refreshTime;
	/// <summary>
	/// Seconds left until the shop resets; timer shows this value, then decrements it, and treats a
	/// negative value as expired.
	/// </summary>
	private int _refreshTime;

	/// <summary>
	/// Reroll cost from the last list reply, used in the confirmation text.
	/// </summary>
	private int _needMoney;

	public static SpecialShopWin Instance;

	public override void Awake()
	{
		base.Awake();
		SpecialShopWin.Instance = this;
		this.refreshTime = base.transform.Find("refreshTime").GetComponent<UILabel>();
		this.itemSpecialShopList1 = base.transform.Find("specialShopListBox/itemSpecialShopList1").gameObject.AddComponent<ItemSpecialShopList>();
		this.itemSpecialShopList2 = base.transform.Find("specialShopListBox/itemSpecialShopList2").gameObject.AddComponent<ItemSpecialShopList>();
		this.itemSpecialShopList3 = base.transform.Find("specialShopListBox/itemSpecialShopList3").gameObject.AddComponent<ItemSpecialShopList>();
		this.itemSpecialShopList4 = base.transform.Find("specialShopListBox/itemSpecialShopList4").gameObject.AddComponent<ItemSpecialShopList>();
		this.itemSpecialShopList5 = base.transform.Find("specialShopListBox/itemSpecialShopList5").gameObject.AddComponent<ItemSpecialShopList>();
		this.itemSpecialShopList6 = base.transform.Find("specialShopListBox/itemSpecialShopList6").gameObject.AddComponent<ItemSpecialShopList>();
	}

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(base.transform.Find("refreshBt").gameObject).onClick = this.askRefreshShop;
		Net.send(13600);
	}

	private void askRefreshShop(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// A stored 1 under this per-user key skips the confirmation and rerolls at once; any other
		// value, including an unset key, shows the confirmation, which is also given the same key.
		if (PlayerPrefs.GetInt("IsNoTipRefreshShopUseMoney" + Common.userId) == 1)
		{
			Net.send(13602);
		}
		else
		{
			IncClass.confirmWin(string.Format(IncClass.Inter(552), this._needMoney), new ConfirmWin.ConfirmClick(this.doRefreshShop), "IsNoTipRefreshShopUseMoney" + Common.userId, null);
		}
	}

	private void doRefreshShop(object obj)
	{
		Net.send(13602);
	}

	/// <summary>
	/// The payload is decoded before the try block, so only failures inside the handlers are logged
	/// and reported; headers with no handler go to the shared result handler.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object result = Net.recv(headData, e._data);
		try
		{
			ushort num = headData;
			if (num != 13600)
			{
				if (num != 13601)
				{
					IncClass.getResult(result);
				}
				else
				{
					this.refreshItem(result);
				}
			}
			else
			{
				this.getShopList(result);
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, base.name);
		}
	}

	private void refreshItem(object obj)
	{
		recv_mystery_buy_shop recv_mystery_buy_shop = (recv_mystery_buy_shop)obj;
		long shop_id = recv_mystery_buy_shop.shop_id;
		// Only a successful purchase result hides a button; the slot is found by comparing shop_id
		// with each slot's _id in order.
		if (IncClass.getBackResult(recv_mystery_buy_shop.result))
		{
			ItemSpecialShopList itemSpecialShopList = null;
			if (this.itemSpecialShopList1._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList1;
			}
			else if (this.itemSpecialShopList2._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList2;
			}
			else if (this.itemSpecialShopList3._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList3;
			}
			else if (this.itemSpecialShopList4._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList4;
			}
			else if (this.itemSpecialShopList5._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList5;
			}
			else if (this.itemSpecialShopList6._id == shop_id)
			{
				itemSpecialShopList = this.itemSpecialShopList6;
			}
			itemSpecialShopList.hideButton();
		}
	}

	private void getShopList(object obj)
	{
		recv_get_mystery_shop_list recv_get_mystery_shop_list = (recv_get_mystery_shop_list)obj;
		this._needMoney = recv_get_mystery_shop_list.need_money;
		this._refreshTime = recv_get_mystery_shop_list.ref_Time;
		// Any running countdown is cancelled first so repeated list replies never stack timers; a
		// zero or negative reset time leaves the countdown stopped.
		base.CancelInvoke("timer");
		if (this._refreshTime > 0)
		{
			base.InvokeRepeating("timer", 0f, 1f);
		}
		// Entry i goes to slot i+1, and the slot's item, count and price fields are overwritten.
		// Both prices are zeroed first so only the matching currency carries a value.
		for (int i = 0; i < recv_get_mystery_shop_list.shop_list.Count; i++)
		{
			proto_shop_info proto_shop_info = recv_get_mystery_shop_list.shop_list[i];
			ItemSpecialShopList itemSpecialShopList = null;
			if (i == 0)
			{
				itemSpecialShopList = this.itemSpecialShopList1;
			}
			else if (i == 1)
			{
				itemSpecialShopList = this.itemSpecialShopList2;
			}
			else if (i == 2)
			{
				itemSpecialShopList = this.itemSpecialShopList3;
			}
			else if (i == 3)
			{
				itemSpecialShopList = this.itemSpecialShopList4;
			}
			else if (i == 4)
			{
				itemSpecialShopList = this.itemSpecialShopList5;
			}
			else if (i == 5)
			{
				itemSpecialShopList = this.itemSpecialShopList6;
			}
			itemSpecialShopList._itemVo = proto_shop_info.goods_info;
			itemSpecialShopList._itemVo.num = proto_shop_info.num;
			itemSpecialShopList._id = proto_shop_info.id;
			itemSpecialShopList._isBuy = proto_shop_info.isbuy;
			itemSpecialShopList._discount = proto_shop_info.discount;
			itemSpecialShopList._rebate = proto_shop_info.rebate;
			itemSpecialShopList._needMoney = 0;
			itemSpecialShopList._needGameMoney = 0;
			int price_goods_sort = proto_shop_info.price_goods_sort;
			int price = proto_shop_info.price;
			// Price sort 6 sets _needMoney and sort 4 sets _needGameMoney. For example, sort 4
			// with price 200 gives _needGameMoney 200 and _needMoney 0, and any other sort leaves
			// both at zero.
			if (price_goods_sort != 6)
			{
				if (price_goods_sort == 4)
				{
					itemSpecialShopList._needGameMoney = price;
				}
			}
			else
			{
				itemSpecialShopList._needMoney = price;
			}
			itemSpecialShopList.initData();
		}
	}

	private void timer()
	{
		// The post-decrement shows the current value first. Starting from 2, the label reads 2, 1
		// and 0 on successive seconds. On the fourth tick the value is -1, so the placeholder
		// appears, the timer stops and a fresh list is requested.
		if (this._refreshTime >= 0)
		{
			this.refreshTime.text = IncClass.secondToTime(this._refreshTime--);
		}
		else
		{
			this.refreshTime.text = "--:--:--";
			base.CancelInvoke("timer");
			Net.send(13600);
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		SpecialShopWin.Instance = null;
		Common.NowWin = null;
	}
}
