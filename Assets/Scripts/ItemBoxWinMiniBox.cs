/*
 * Animates one reward card: initData prepares a hidden goods icon with zero alpha at y 100.
 * readyCard loops the idle effect until openCard swaps in a one-shot open effect. After 0.1
 * seconds the goods appear, fading in over 0.3 seconds and rising from 45 units below; when that
 * rise finishes, iconMovieOver keeps the icon bobbing 12 units indefinitely.
 */
using UnityEngine;
public class ItemBoxWinMiniBox: MonoBehaviour {
	public UISpriteAnimation readyEffectImg;
	public UISpriteAnimation openEffectImg;
	private ItemGoods itemGoods;
	public UISprite cardLight;
	public Goods goodsVo;
	void Awake(){
		readyEffectImg = transform.Find ("readyEffectImg").GetComponent<UISpriteAnimation> ();
		openEffectImg = transform.Find ("openEffectImg").GetComponent<UISpriteAnimation> ();
		itemGoods = transform.Find ("itemGoods").gameObject.AddComponent<ItemGoods>();
		cardLight = itemGoods.transform.Find ("cardLight").GetComponent<UISprite> ();
		itemGoods.gameObject.SetActive (false);
		cardLight.gameObject.SetActive (false);
	}
	public void initData(proto_goods_info __dataVo){
		goodsVo = IncClass.getGoodsVo (__dataVo);
		readyEffectImg.gameObject.SetActive (true);
		openEffectImg.gameObject.SetActive (false);
		itemGoods.transform.localPosition = new Vector2 (0, 100);
		itemGoods.initData (goodsVo);
		itemGoods.goodsImg.alpha = 0;
		itemGoods.goodsBg.alpha = 0;
		itemGoods.goodsNum.alpha = 0;
		itemGoods.gameObject.SetActive (false);
	}
	//准备卡片
	public void readyCard(){
		readyEffectImg.ResetToBeginning ();
		readyEffectImg.Play ();
		readyEffectImg.loop = true;
	}
	//打开卡片
	public void openCard(){
		// The icon is reached by a timed Invoke, so it only runs when a goods reference exists.
		if (itemGoods != null) {
			readyEffectImg.gameObject.SetActive (false);
			openEffectImg.gameObject.SetActive (true);
			//卡片出现光效
			openEffectImg.ResetToBeginning ();
			openEffectImg.Play ();
			openEffectImg.loop = false;
			Invoke ("showItemGoodsTimer", 0.1f);
		}
	}
	//显示物品
	private void showItemGoodsTimer(){
		itemGoods.gameObject.SetActive (true);
		TweenAlpha.Begin (itemGoods.goodsImg.gameObject, 0.3f, 1, 0);
		TweenAlpha.Begin (itemGoods.goodsBg.gameObject, 0.3f, 1, 0);
		TweenAlpha.Begin (itemGoods.goodsNum.gameObject, 0.3f, 1, 0);
		// MoveFrom starts the icon at y-45 and moves it back to its place in 0.2 seconds, then
		// calls iconMovieOver on this object with the goods object as its argument.
		iTween.MoveFrom (itemGoods.gameObject, iTween.Hash ("y", itemGoods.transform.localPosition.y - 45, "time", 0.2f, "islocal", true,"onComplete","iconMovieOver","onCompleteTarget",this.gameObject,"onCompleteParams",itemGoods.gameObject));
	}
	//移动物品
	private void iconMovieOver(GameObject go){
		// pingPong repeats the 12-unit move back and forth every 2 seconds with linear easing,
		// without stopping.
		iTween.MoveFrom (go, iTween.Hash ("y", go.transform.localPosition.y - 12, "time", 2.0f, "loopType", "pingPong", "islocal", true,"easetype",iTween.EaseType.linear));
	}
}
