/*
 * Shows one exchange-shop entry: Start fills an ItemGoods from _shopInfo, copies the goods details
 * into public fields, and shows the _needScore cost and a rank-coloured name. Clicking buy passes
 * the row to BoxWin.showBuyInfo. _shopInfo and _needScore must be set after instantiation and
 * before Start runs.
 */
using UnityEngine;

public class ItemCardShopList : MonoBehaviour {
	public int _id;
	public int _needScore;
	public string _name;
	public string _pic;
	public int _goodsId;
	public sbyte _goodsSortId;
	public int _rank;
	public string _info;
	public proto_shop_info _shopInfo;
	private UILabel goodsName;
	private UILabel costScore;
	public  ItemGoods itemGoods;
	private UIButton buyBt;

	void Awake(){
		itemGoods  = transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods>();
		goodsName  = transform.Find ("goodsName").GetComponent<UILabel>();
		buyBt  = transform.Find ("buyBt").GetComponent<UIButton>();
		costScore = buyBt.transform.Find ("costScore").GetComponent<UILabel> ();
	}
	void Start () {	
		UIEventListener.Get (buyBt.gameObject).onClick = showBuyInfo;
		itemGoods.initData (_shopInfo.goods_info);
		itemGoods.hideNum ();
		_name = itemGoods.goodsVo._name;
		_rank = itemGoods.goodsVo._rank;
		_goodsId = itemGoods.goodsVo._goodsId;
		_goodsSortId = itemGoods.goodsVo._goodsSortId;
		_pic = itemGoods.goodsVo._icon;
		_info = itemGoods.goodsVo._info;
		costScore.text = _needScore.ToString();
		goodsName.text = IncClass.rankColor(_name,_rank);
		// Lets drags on the goods icon scroll the surrounding list.
		UIDragScrollView __dragScrollViewPanel = itemGoods.gameObject.AddComponent<UIDragScrollView>();
	}
	private void showBuyInfo(GameObject go){
		if (BoxWin.Instance) {
			BoxWin.Instance.showBuyInfo(this);
		}
	}
}
