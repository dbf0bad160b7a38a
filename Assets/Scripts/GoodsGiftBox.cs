/*
 * Shows one reward card for 2.3 seconds. Sort id 7 switches to a hero portrait on a rank
 * background; every other id shows the goods image on a background keyed by both sort id and rank.
 */
using UnityEngine;

//活动 物品 礼盒 播放效果
public class GoodsGiftBox : MonoBehaviour {
	public string _pic;//显示图片
	public string _name;//显示名称
	public int _num;//数量
	public int _rank;//物品等级
	public int _goodsSortId;//物品类型

	private UISprite goodsImg;
	private UILabel goodsName;
	private UILabel goodsNum;
	private UISprite goodsBg;
	private UISprite heroImg;

	private void Awake () {
		goodsImg = transform.Find("goodsImg").GetComponent<UISprite>();
		goodsName = transform.Find("goodsName").GetComponent<UILabel>();
		goodsNum = transform.Find("goodsNum").GetComponent<UILabel>();
		goodsBg = transform.Find("goodsBg").GetComponent<UISprite>();
		heroImg = transform.Find("heroImg").GetComponent<UISprite>();
	}

	private void Start () {
		if(_goodsSortId == 7) {
			heroImg.gameObject.SetActive(true);
			goodsImg.gameObject.SetActive(false);

			heroImg.spriteName = _pic;
			// e.g. rank 3 gives "HeroBg3".
			goodsBg.spriteName = "HeroBg" + _rank;
		}
		else {
			heroImg.gameObject.SetActive(false);
			goodsImg.gameObject.SetActive(true);
			goodsImg.spriteName = _pic;
			// e.g. sort id 2 with rank 4 gives "goodsBg_2_4".
			goodsBg.spriteName = "goodsBg_" + _goodsSortId + "_" + _rank;
		}
		goodsName.text = _name;
		goodsNum.text = _num.ToString();
		// The timer starts in Start, so the card lasts 2.3 seconds from its first frame.
		Destroy(gameObject, 2.3f);
	}
	
}
