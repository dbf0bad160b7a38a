/*
 * Lets the player buy three resources with money. Start requests message 15100, and requestData
 * routes the reply to getBuyResInfoList, which stores each resource's price and fills the matching
 * button. Each buy handler either calls IncClass.tipBuyRmbWin when its price exceeds
 * Common.userVo.money or sends message 15101 with its goods sort id. A successful 15101 reply
 * reaches buySuccess, which may spawn a purchase effect and then requests 15100 again so the
 * labels refresh. Closing the window refreshes StrengthenWin and RigFactoryWin if either exists.
 */
using UnityEngine;

public class BuyResWin : BaseUI
{
	public static BuyResWin Instance;

	/// <summary>
	/// Set by whoever opens the window, before Start runs; a value of 4, 9 or 8 highlights the
	/// matching buy button through IncClass.buttonTip, and any other value highlights none.
	/// </summary>
	public sbyte buyResSortId;

	private int _gameMoneyNum = 0;

	private int _particalNum = 0;

	private int _metalNum = 0;

	/// <summary>
	/// Prices filled by getBuyResInfoList. Each buy handler compares its own price with
	/// Common.userVo.money.
	/// </summary>
	private int _needMoneyGame = 0;

	private int _needMoneyPartical = 0;

	private int _needMoneyMetal = 0;

	private UIButton buyGameMoneyBt;

	private UIButton buyParticalBt;

	private UIButton buyMetalBt;

	private UILabel gameMoneyTips;

	private UILabel particalTips;

	private UILabel metalTips;

	public override void Awake ()
	{
		base.Awake ();
		Instance = this;
		
		buyGameMoneyBt = transform.Find("buyGameMoneyBt").GetComponent<UIButton>();
		buyParticalBt = transform.Find("buyParticalBt").GetComponent<UIButton>();
		buyMetalBt = transform.Find("buyMetalBt").GetComponent<UIButton>();

		gameMoneyTips = transform.Find("gameMoneyTips").GetComponent<UILabel>();
		particalTips = transform.Find("particalTips").GetComponent<UILabel>();
		metalTips = transform.Find("metalTips").GetComponent<UILabel>();
	}

	public override void Start ()
	{
		base.Start ();
		
		UIEventListener.Get(transform.Find ("closeBt").gameObject).onClick = clickCloseWin;

		UIEventListener.Get(buyGameMoneyBt.gameObject).onClick = buyGameMoney;
		UIEventListener.Get(buyParticalBt.gameObject).onClick = buyGamePartical;
		UIEventListener.Get(buyMetalBt.gameObject).onClick = buyMetal;

		// Tips start hidden; getBuyResInfoList shows a tip in place of its button when that price
		// is 0.
		gameMoneyTips.gameObject.SetActive(false);
		particalTips.gameObject.SetActive(false);
		metalTips.gameObject.SetActive(false);

		if(buyResSortId == 4)
		{
			IncClass.buttonTip(buyGameMoneyBt);
		}
		else if(buyResSortId == 9)
		{
			IncClass.buttonTip(buyParticalBt);
		}
		else if(buyResSortId == 8)
		{
			IncClass.buttonTip(buyMetalBt);
		}

		// Requests the price list; the reply comes back through requestData under header 15100.
		Net.send ((ushort)15100);
	}

	private void buyGameMoney(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Strictly greater than, so a price of 50 with 50 money still sends the purchase.
		if(_needMoneyGame > Common.userVo.money)
		{
			IncClass.tipBuyRmbWin(_needMoneyGame);
		}
		else
		{
			send_buy_res vo = new send_buy_res();
			vo.goods_sort_id = 4;
			Net.send((ushort)15101,vo);
		}
	}
	
	private void buyGamePartical(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		if(_needMoneyPartical > Common.userVo.money)
		{
			IncClass.tipBuyRmbWin(_needMoneyPartical);
		}
		else
		{
			send_buy_res vo = new send_buy_res();
			vo.goods_sort_id = 9;
			Net.send((ushort)15101,vo);
		}
	}
	
	private void buyMetal(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		if(_needMoneyMetal > Common.userVo.money)
		{
			IncClass.tipBuyRmbWin(_needMoneyMetal);
		}
		else
		{
			send_buy_res vo = new send_buy_res();
			vo.goods_sort_id = 8;
			Net.send((ushort)15101,vo);
		}
	}

	/// <summary>
	/// Entry point for server replies: it decodes the payload by header and then dispatches it. Any
	/// exception in a handler, such as a failed cast, is logged and reported to Bugly rather than
	/// rethrown.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv (headData, e._data);
		try
		{
			switch ( headData )
			{
			case 15100:
				getBuyResInfoList(obj);
				break;
				
			case 15101:
				buySuccess(obj);
				break;
				
			default:
				IncClass.getResult(obj);
				break;
			}
		}
		catch (System.Exception _e)
		{
			Debug.Log(_e.Message);
			BuglyAgent.ReportException(_e, this.name);
		}
	}

	private void buySuccess(object obj)
	{
		recv_buy_res vo = (recv_buy_res)obj;
		bool isSuccess = IncClass.getBackResult(vo.result);
		
		if(isSuccess)
		{
			// The effect plays only when vo.num is above 1. With a num of 1, the window only
			// refreshes the list.
			if(vo.num > 1)
			{	
				SoundAction.PlayUISound("openCardBox");
				
				GameObject _effectPrefab = LoadRes.loadRes("ItemBuyResEff");
				
				BuyResEffect re = NGUITools.AddChild(Main.Instance.gameObject, _effectPrefab).AddComponent<BuyResEffect>();
				re._num = vo.num;
				re._goodsSortId = vo.goods_sort_id;
				re._resNum = vo.buy_num;
			}
			
			// Requests the list again so the price and amount labels show the server's values
			// after the purchase.
			Net.send ((ushort)15100);
		}
	}

	private void getBuyResInfoList(object obj)
	{
		recv_get_buy_res_info vo = (recv_get_buy_res_info)obj;

		// Each entry is matched by goods_sort_id 4, 9 or 8 to its button and tip, and its price
		// and amount are stored in that resource's fields.
		for (int i = 0; i < vo.res_list.Count; i++) 
		{
			proto_res_info _info = vo.res_list[i];

			int _goods_sort_id = _info.goods_sort_id;

			int _price = _info.price;

			int _price_goods_sort = _info.price_goods_sort;

			int _res_num = _info.res_num;

			UIButton _buyResBt = null;

			UILabel _tip = null;

			if(_goods_sort_id == 4)
			{
				_buyResBt = buyGameMoneyBt;

				_tip = gameMoneyTips;

				_gameMoneyNum = _res_num;
				_needMoneyGame = _price;
			}
			else if(_goods_sort_id == 9)
			{
				_buyResBt = buyParticalBt;

				_tip = particalTips;

				_particalNum = _res_num;
				_needMoneyPartical = _price;
			}
			else if(_goods_sort_id == 8)
			{
				_buyResBt = buyMetalBt;

				_tip = metalTips;

				_metalNum = _res_num;
				_needMoneyMetal = _price;
			}

			UILabel _price_lab = _buyResBt.transform.Find("price").GetComponent<UILabel>();

			UILabel _num_lab = _buyResBt.transform.Find("num").GetComponent<UILabel>();

			_price_lab.text = _price.ToString();
			_num_lab.text = _res_num.ToString();

			// A price of 0 hides the button and shows its tip instead; for example, price 0 gives
			// button off and tip on, while price 20 gives button on and tip off.
			_buyResBt.gameObject.SetActive(_price > 0);

			_tip.gameObject.SetActive(_price == 0);
		}
	}

	/// <summary>
	/// After the base close, calls the refresh method of StrengthenWin and of RigFactoryWin, each
	/// only if its Instance is set.
	/// </summary>
	public override void closeWin()
	{
		base.closeWin ();
		if(StrengthenWin.Instance)
		{
			StrengthenWin.Instance.refreshEquipInfo();
		}
		
		if(RigFactoryWin.Instance)
		{
			RigFactoryWin.Instance.refreshRigInfo();
		}
	}

	/// <summary>
	/// Clears the static handle and Common.NowWin so nothing reaches the destroyed window through
	/// them.
	/// </summary>
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}
