/*
 * One row of hero experience items, where pressing uses one item and holding keeps using more.
 * Awake attaches an ItemGoods to the icon child. On press, useExp consumes one item at once and
 * starts auto-use, and Update consumes one more every 31 frames while the button is held. Each use
 * lowers only the local count and reports experience to HeroWin.Instance.addHeroExp.
 * HeroWin.Instance.sendAddExp is called on release or when the items run out, and nothing happens
 * while HeroWin.isSendAddExp is set.
 */
using UnityEngine;

public class ItemHeroUseExpList : MonoBehaviour {
	
	public ItemGoods itemGoods;
	private UIButton useBt;
	private UILabel expNum;
	private UILabel itemName;
	private int _exp;
	private bool _isAutoUse;
	private int _timeNum;
	
	void Awake() {
		// Adding the component here runs its Awake now, so it finds its children before initData.
		itemGoods = transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
		useBt = transform.Find("useBt").GetComponent<UIButton>();
		expNum = transform.Find("expNum").GetComponent<UILabel>();
		itemName = transform.Find("itemName").GetComponent<UILabel>();
	}
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(useBt.gameObject).onPress = useExp;
	}

	public void initData(Goods __goodsVo) {
		_exp = __goodsVo._effNum;
		expNum.text = _exp.ToString();
		itemGoods.initData(__goodsVo);
		// Overwrites the text ItemGoods chose so the row shows the owned count.
		itemGoods.goodsNum.text = itemGoods.goodsVo._nowNum.ToString();
        itemName.text = itemGoods.goodsVo._name;
		itemGoods.showNum();
	}
	
	//使用
	void useExp(GameObject go, bool s) {
		// Resets auto-use on both press and release.
		_timeNum = 0;
		_isAutoUse = false;
        if (HeroWin.Instance && HeroWin.Instance.isSendAddExp)
        {
			return;
		}
		// s is false on release.
		if(!s) {
			if(HeroWin.Instance) {
				HeroWin.Instance.sendAddExp(itemGoods.goodsVo._goodsId);
			}
			_isAutoUse = false;
			return;
		}
        // With none left, offers to jump to the shop instead.
        if (itemGoods.goodsVo._nowNum <= 0)
        {
			IncClass.confirmWin(IncClass.Inter(570),gotoShop,null);
			return;
		}
		addExp();
		_isAutoUse = itemGoods.goodsVo._nowNum > 0;
	}
	
	void gotoShop(object obj) { //跳转
        if (HeroWin.Instance)
        {
			HeroWin.Instance.closeWin();
		}
		Common.shopType = 2;
		Main.Instance.OpenWindow("ShopWin");
	}
	
	// Update is called once per frame
	void Update () {
        if (!HeroWin.Instance || HeroWin.Instance.isSendAddExp)
        {
			return;
		}
        if (_isAutoUse)
        {
            // Counts 0 through 29 return, so each further use lands on the 31st frame.
            if (_timeNum++ < 30)
            {
				return;
			}
			_timeNum = 0;
			addExp();
			if(itemGoods.goodsVo._nowNum<=0) { //物品没了之后要发送协议了
				HeroWin.Instance.sendAddExp(itemGoods.goodsVo._goodsId);
				_isAutoUse = false;
				useBt.isEnabled = false;
				return;
			}
		}
	}
	
	/// <summary>
	/// Requires HeroWin.Instance, and changes only the local count until sendAddExp is called.
	/// </summary>
	void addExp() {
		itemGoods.goodsVo._nowNum--;
		itemGoods.initData();
		itemGoods.goodsNum.text = itemGoods.goodsVo._nowNum.ToString();
		itemGoods.showNum();
		HeroWin.Instance.addHeroExp(itemGoods.goodsVo._goodsId,_exp);
	}
}
