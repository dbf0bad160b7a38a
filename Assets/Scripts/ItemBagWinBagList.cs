/*
 * A bag list cell that holds a child ItemGoods display and a selection highlight. Awake builds
 * both parts. initData fills them from a goods proto. A click highlights the cell and hands it to
 * the open BagWin.
 */
using UnityEngine;

public class ItemBagWinBagList : MonoBehaviour {
	private UISprite chooseImg; //是否选中
	public ItemGoods itemGoods;//道具信息
	public Goods goodsVo;

	void Awake () 
	{
		chooseImg = transform.Find("chooseImg").GetComponent<UISprite>();
		itemGoods = transform.Find("itemGoods").gameObject.AddComponent<ItemGoods>();
		itemGoods.removeCollider();

		chooseImg.gameObject.SetActive(false);

		UIEventListener.Get(this.gameObject).onClick = showItemInfo;
	}
		
	public void initData(proto_goods_info __dataVo)
	{ 
		goodsVo = IncClass.getGoodsVo(__dataVo.goods_sort_id, (int)__dataVo.goods_id);
		// The needed count on the looked-up goods entry is set to zero for this display.
		goodsVo._needNum = 0;
		itemGoods.initData(__dataVo);
	}

	public void choose(bool __isChoose)
	{
		chooseImg.gameObject.SetActive(__isChoose);
	}

	private void showItemInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");

		// With no bag window open, a click only plays the sound.
		if (BagWin.Instance != null) {
			chooseImg.gameObject.SetActive(true);
			BagWin.Instance.showItemInfo(go);
		}
	}
}
