/*
 * Shows a shop window that lists goods for sale and a buy panel for one chosen entry. Start wires
 * the buttons, hides the buy panel and the empty tip, and sends request 15908. The reply comes
 * back through requestData, and getShopList rebuilds the grid and stores the honor total in
 * Common.acrossHonor. Picking an entry calls showBuyInfo, which sets nowShopItem, fills the panel
 * and runs addNum so the quantity starts at 1. sendBuy checks stock and cost against that same
 * nowShopItem before sending 15909, and the reply to 15909 sends a fresh 15908 so the list and the
 * total reload.
 */
using UnityEngine;
using System.Collections.Generic;

public class AcrossShopWin : MonoBehaviour {

	private GameObject emptyTip;//空提标
	private UIPanel buyInfoBox;
	private UIScrollView shopGridBox;
	private UIGrid shopList;
	private UILabel acrossHonorNum;
	private UILabel goodsInfo;
	private UISprite goodsImg, goodsBg;
	private UILabel goodsName;
	private UILabel goodsExplain;
	private UILabel costAcrossHonor;

	private UIInput inputNum;
	private UIButton addBt, reduceBt;

	public static AcrossShopWin Instance;

	/// <summary>
	/// Entry last passed to showBuyInfo. sendBuy and addNum read it without a null check, so they
	/// depend on showBuyInfo having run first.
	/// </summary>
	private ItemAcrossShopList nowShopItem;

	/// <summary>
	/// Caches child widgets by their hierarchy paths. If a child is renamed, Find returns null and
	/// the GetComponent call after it throws.
	/// </summary>
	void Awake () {
		Instance = this;
		emptyTip = transform.Find ("emptyTip").gameObject;
		acrossHonorNum = transform.Find ("acrossHonorNum").GetComponent<UILabel> ();
		shopGridBox = transform.Find ("shopListBox/shopGridBox").GetComponent<UIScrollView> ();
		shopList = shopGridBox.transform.Find ("shopList").GetComponent<UIGrid> ();
		buyInfoBox = transform.Find ("buyInfoBox").GetComponent<UIPanel> ();
		goodsImg = buyInfoBox.transform.Find ("goodsImg").GetComponent<UISprite> ();
		goodsBg = buyInfoBox.transform.Find ("goodsBg").GetComponent<UISprite> ();
		goodsName = buyInfoBox.transform.Find ("goodsName").GetComponent<UILabel> ();
		goodsExplain = buyInfoBox.transform.Find ("goodsExplain").GetComponent<UILabel> ();
		goodsInfo = buyInfoBox.transform.Find ("goodsInfo").GetComponent<UILabel> ();
		costAcrossHonor = buyInfoBox.transform.Find ("costAcrossHonor").GetComponent<UILabel> ();
		inputNum = buyInfoBox.transform.Find ("inputNum").GetComponent<UIInput> ();
		addBt = buyInfoBox.transform.Find ("addBt").GetComponent<UIButton> ();
		reduceBt = buyInfoBox.transform.Find ("reduceBt").GetComponent<UIButton> ();
	}
	// Use this for initialization
	void Start () {
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get (buyInfoBox.transform.Find ("closeBt").gameObject).onClick = IncClass.closeMiniWin;
		UIEventListener.Get (buyInfoBox.transform.Find ("buyBt").gameObject).onClick = sendBuy;
		// Both step buttons share addNum, which tells them apart by GameObject name, so the
		// increment button must stay named addBt.
		UIEventListener.Get (addBt.gameObject).onPress = addNum;
		UIEventListener.Get (reduceBt.gameObject).onPress = addNum;
		buyInfoBox.gameObject.SetActive (false);
		emptyTip.gameObject.SetActive (false);
		// Asks for the shop list. getShopList handles the reply through requestData.
		Net.send (15908);
	}

	//购买物品;
	void sendBuy (GameObject go) {
		SoundAction.PlayUISound ("buttonAll");
		// Parses the typed quantity. A value that is not a number makes int.Parse throw a
		// FormatException.
		int num = int.Parse (inputNum.value);
		if (nowShopItem._num < num) {
			//剩余数量不足
			IncClass.tipTextWin (936);
			return;
		}
		// Total cost is price times quantity. For example, price 50 and quantity 3 needs at least
		// 150 honor.
		if (nowShopItem._price * num > Common.acrossHonor) {
			IncClass.tipTextWin (935);
			return;
		}

		// The panel closes before the request goes out. The list is not updated here; it reloads
		// when buyBack sends a new request.
		buyInfoBox.gameObject.SetActive (false);
		send_index_fort_lib_exchange_index_fort sendData = new send_index_fort_lib_exchange_index_fort ();
		sendData.num = num;
		sendData.shop_id = nowShopItem._id;
		Net.send (15909, sendData);
	}
	//增加;
	void addNum (GameObject go, bool s) {
		// onPress fires on both press and release. Only the press, when s is true, changes the
		// value.
		if (!s) {
			return;
		}
		int num = int.Parse (inputNum.value);
		if (go.name == "addBt") {
			num++;
		} else {
			num--;
		}
		// The upper clamp is the shop stock _num, not the player's own held count (_myHadNum).
		if (num > nowShopItem._num) {
			num = nowShopItem._num;
		}
		// Applied after the upper clamp, so the result never drops below 1, even when _num is
		// 0.
		if (num < 1) {
			num = 1;
		}
		// A cost above the current honor is wrapped in NGUI color markup. For example, price 40,
		// quantity 3 and honor 100 gives [FF2525]120[-].
		if (nowShopItem._price * num > Common.acrossHonor) {
			costAcrossHonor.text = "[FF2525]" + nowShopItem._price * num + "[-]";
		} else {
			costAcrossHonor.text = (nowShopItem._price * num).ToString ();
		}
		inputNum.value = num.ToString ();
	}

	/// <summary>
	/// Entry point for server replies to this window. It decodes the payload by message head, sends
	/// 15908 and 15909 to their handlers, and passes every other head to IncClass.getResult.
	/// Exceptions from the handlers are logged and reported, not rethrown.
	/// </summary>
	public void requestData (ServerData e) {
		ushort head = e.HeadData;
		object obj = Net.recv (head, e._data);
		try {
			switch (head) {
				case 15908 :
				getShopList(obj);
				break;

				case 15909:
				buyBack (obj);
				break;

				default:
				IncClass.getResult (obj);
				break;
			}
		} catch (System.Exception ex) {
			Debug.Log (ex.Message);
			BuglyAgent.ReportException (ex, name);
		}
	}

	//购买成功回调，重新请求数据
	void buyBack (object obj) {
		Net.send (15908);
	}
	//获得商品列表
	void getShopList (object obj) {
		recv_index_fort_lib_get_index_fort_shop recvData = (recv_index_fort_lib_get_index_fort_shop) obj;

		List <proto_shop_info> list = recvData.shop_list;
		if (list.Count==0) {
			emptyTip.gameObject.SetActive (true);
		}
		// Shared honor total that sendBuy and addNum use to check whether the player can afford a
		// purchase.
		Common.acrossHonor = recvData.score;
		acrossHonorNum.text = Common.acrossHonor.ToString ();
		//清理背包
		while (shopList.transform.childCount > 0) {
			DestroyImmediate (shopList.transform.GetChild (0).gameObject);
		}
		GameObject itemPrefab = LoadRes.loadRes ("ItemAcrossShopList");

		for (int i = 0; i < list.Count; i++) {
			proto_shop_info info = list [i];
			Goods goodsVo = IncClass.getGoodsVo(info.goods_info);

			// Each row adds a new ItemAcrossShopList to the created prefab and fills it field by
			// field. _myHadNum comes from local goods data through IncClass.getGoodsVo, not from
			// the server entry.
			ItemAcrossShopList item = NGUITools.AddChild (shopList.gameObject, itemPrefab).AddComponent<ItemAcrossShopList> ();

			item._id = info.id;
			item._priceGoodsSortId = info.price_goods_sort;
			item._goodsId = info.goods_info.goods_id;
			item._goodsSortId = info.goods_info.goods_sort_id;
			item._num = info.num;
			item._myHadNum = goodsVo._nowNum;
			item._price = info.price;
		}
		// Repositioning and the scroll reset run after every row exists, so the layout uses the
		// final set of children.
		shopList.repositionNow = true;
		shopGridBox.ResetPosition ();
	}

	//显示商品的详细信息
	public void showBuyInfo (ItemAcrossShopList __item) {
		nowShopItem = __item;
		buyInfoBox.gameObject.SetActive (true);
		goodsImg.spriteName = nowShopItem.itemGoods.goodsVo._icon;
		// Sizes the sprite to the pixel size of its atlas entry.
		goodsImg.width = goodsImg.GetAtlasSprite ().width;
		goodsImg.height = goodsImg.GetAtlasSprite ().height;
		costAcrossHonor.text = nowShopItem._price.ToString ();
		goodsName.text = nowShopItem.itemGoods.goodsVo._name;
		// The background sprite name combines goods sort and rank. For example, sort 2 and rank 3
		// give goodsBg_2_3.
		goodsBg.spriteName = "goodsBg_" + nowShopItem._goodsSortId + "_" + nowShopItem.itemGoods.goodsVo._rank;
		goodsExplain.text = string.Format (IncClass.Inter (399), nowShopItem._num);
		goodsInfo.text = nowShopItem.itemGoods.goodsVo._info;

		inputNum.defaultText = "0";
		// Starting at 0 and running the add path always ends at 1. From 0 it steps to 1; when
		// stock is 0 it clamps to 0 and then back up to 1. The cost label then shows the price of
		// one unit.
		inputNum.value = "0";
		addNum (addBt.gameObject, true);
	}


	//关闭
	void clickCloseWin (GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		closeWin ();
	}

	public void closeWin () {
		// Destroying the GameObject runs OnDestroy, which clears the static Instance and
		// Common.NowWin.
		Destroy (gameObject);
	}

	void OnDestroy () {
		Instance = null;
		Common.NowWin = null;
	}


}
