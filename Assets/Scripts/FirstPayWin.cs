/*
 * Shows the first-purchase gift window as a plain MonoBehaviour with its own closeWin, which
 * destroys the object. Start hides both buttons and requests the gift info with 11906. The reply
 * shows the pick button when is_ok is true and the shop button otherwise, then lays out the goods.
 * Picking sends 11907 and disables the button until the reply. On success the user's is_frist_pay
 * is set, SysWin is refreshed if open, and the window closes.
 */
using System.Collections.Generic;
using UnityEngine;

/** 首充礼包 */
public class FirstPayWin : MonoBehaviour {

	public static FirstPayWin Instance;

	private UIButton gotoPayBt;

	private UIButton pickBt;

	void Awake() {
		Instance = this;

		gotoPayBt	= transform.Find ("gotoPayBt").GetComponent<UIButton> ();
		pickBt		= transform.Find ("pickBt").GetComponent<UIButton> ();
	}
	
	void Start() {
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get (gotoPayBt.gameObject).onClick = openShopWin;
		UIEventListener.Get (pickBt.gameObject).onClick = pickGift;

		// Both buttons stay hidden until the 11906 reply decides which one to show.
		gotoPayBt.gameObject.SetActive (false);
		pickBt.gameObject.SetActive (false);

		Net.send (11906);
	}

	private void pickGift(GameObject go){
		Net.send (11907);
		// Disabling stops repeat sends while waiting; pickGiftBack re-enables the button whatever
		// the result.
		pickBt.isEnabled = false;
	}

	public void requestData(ServerData e) {

		ushort keyCode = e.HeadData;
		object backData = Net.recv(keyCode, e._data );

		try {
			switch(keyCode) {
			case 11906://获得首充礼包信息
				getFristGift(backData);
				break;
			case 11907://领取首充礼包返回
				pickGiftBack(backData);
				break;
			default:
				IncClass.getResult(backData);//统一处理异常
				break;
			}
		}catch (System.Exception msg){
			Debug.Log(msg.StackTrace);
			BuglyAgent.ReportException(msg,this.name);
		}
	}

	private void pickGiftBack(object obj){
		recv_receive_frist_pay recv = (recv_receive_frist_pay)obj;
		if(IncClass.getBackResult(recv.result)){
			//已领取
			Common.userVo.is_frist_pay = true;
			//关闭图标
			if(SysWin.Instance){
				SysWin.Instance.refreshData();
			}
			closeWin();
		}
		// This runs even after closeWin, since Unity's Destroy takes effect at the end of the
		// frame.
		pickBt.isEnabled = true;
	}

	private void getFristGift(object obj) {
		recv_get_frist_pay_goods_list recv = (recv_get_frist_pay_goods_list)obj;
		bool isok = recv.is_ok;
		if (isok){
			//已领取，或者已购买
			gotoPayBt.gameObject.SetActive(false);
			pickBt.gameObject.SetActive(true);
		}else{
			gotoPayBt.gameObject.SetActive(true);
			pickBt.gameObject.SetActive(false);
		}

		// resIndex advances only for generic goods, so they fill itemGoods1, itemGoods2 and so on
		// in order. Sort ids 11 and 7 take no slot.
		int resIndex						= 1;
		List<proto_goods_info> goodsVos		= recv.goods_list;
		UILabel infoLab  					= transform.Find("infoLab").GetComponent<UILabel>();
		string rigName						= string.Empty;
		string heroName						= string.Empty;
		for (int i = 0; i < goodsVos.Count; i++){
			proto_goods_info vo = goodsVos[i];
			Goods goodsData = IncClass.getGoodsVo(vo.goods_sort_id,(int)vo.goods_id);
			// A sort-11 good sets the big image and the name used in infoLab; a sort-7 good fills
			// the hero badge with a "HeroBg" + rank background.
			if(goodsData._goodsSortId == 11){
				UITexture rigImg = transform.Find ("rigImg").GetComponent<UITexture>();
				Goods equipData = IncClass.getGoodsVo(11,(int)vo.goods_id);
				rigImg.mainTexture = Resources.Load(equipData._bigPic) as Texture2D;
				rigName = equipData._name;
			}else if(goodsData._goodsSortId == 7){
				heroName = goodsData._name;
				UISprite heroBg = transform.Find ("heroBg").GetComponent<UISprite> ();
				UISprite heroIcon = heroBg.transform.Find ("heroIcon").GetComponent<UISprite> ();
				UILabel heroNameLab = heroBg.transform.Find ("heroNameLab").GetComponent<UILabel> ();
				heroIcon.spriteName		= goodsData._icon;
				heroBg.spriteName		= "HeroBg" + goodsData._rank;
				// The localized text holds a literal backslash-n, which is turned into a real line
				// break.
				heroNameLab.text		= string.Format(IncClass.Inter(5022),heroName).Replace("\\n","\n");
			}else{
				Transform equipObj = transform.Find ("itemGoods" + resIndex);
				if(equipObj == null){
					// Because continue skips resIndex++, every later generic good looks for the
					// same missing slot and is skipped too.
					continue;
				}
				ItemGoods item = equipObj.GetComponent<ItemGoods>();
				if(item == null){
					// An existing ItemGoods is reused, so a repeated reply does not stack
					// components.
					item = equipObj.gameObject.AddComponent<ItemGoods>();
				}
				item.initData(vo);
				resIndex ++;
			}
		}
		// With no sort-11 good, rigName stays empty in the formatted text.
		infoLab.text = string.Format(IncClass.Inter(5018),rigName);
	}
	
	private void openShopWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");

		// shopType must be set before ShopWin opens.
		Common.shopType = 1;
		Main.Instance.OpenWindow(
			"ShopWin"
			);
		closeWin();
	}


	private void clickCloseWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");

		closeWin ();	
	}


	public void closeWin() {
		Destroy(this.gameObject);
	}
	
	void OnDestroy() {
		Instance = null;
		Common.NowWin = null;
	}
}
