/*
 * A shop row that shows one goods item, its name colored by rank, and its price on the buy button.
 * The public fields must be set before Start runs, because Start builds the ItemGoods child from
 * them. Clicking buy hands the whole row to AcrossShopWin. refreshNum pushes a changed _num into
 * the existing child.
 */
using UnityEngine;

public class ItemAcrossShopList : MonoBehaviour {

	public int _id;
	public short _goodsId;
	public sbyte _goodsSortId;
	public int _sortId;
	public int _num;
	public int _myHadNum;//我已经买过个数
	public int _priceGoodsSortId;
	public int _price;
	
	private UILabel goodsName;
	public ItemGoods itemGoods;
	
	private UIButton buyBt;

	private long _orderId;


	void Awake () {
		goodsName = transform.Find("goodsName").GetComponent<UILabel>();
		buyBt = transform.Find("buyBt").GetComponent<UIButton>();
	}

	void Start () {
		UIEventListener.Get(buyBt.gameObject).onClick = showBuyInfo;
		//------------------- goods -------------------
		itemGoods = NGUITools.AddChild(gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();
		itemGoods.initData(_goodsSortId, _goodsId);
		// _num is written between the two initData calls, so the second call shows this row's
		// quantity.
		itemGoods.goodsVo._num = _num;
		itemGoods.initData();
		goodsName.text = IncClass.rankColor(itemGoods.goodsVo._name, itemGoods.goodsVo._rank);
		itemGoods.gameObject.AddComponent<UIDragScrollView>();
		UILabel costAcrossHonor = buyBt.transform.Find("costAcrossHonor").GetComponent<UILabel>();
		costAcrossHonor.text = _price.ToString();
	}

	//点击购买按钮
	private void showBuyInfo(GameObject go){
		AcrossShopWin.Instance.showBuyInfo(this);
	}

	//刷新数量
	public void refreshNum(){
		// itemGoods exists only after Start, so a refresh before then is skipped.
		if (itemGoods) {
			itemGoods.goodsVo._num = _num;
			itemGoods.refreshNum();
		}
	}
}
