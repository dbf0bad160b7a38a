/*
 * Fills one promotion offer panel from a proto_pay_info and lets the player close the promotion
 * window or start the purchase. Awake caches the child widgets and wires both buttons, so initData
 * must run after Awake. initData rebuilds the reward grid, puts the ship entry into the picture,
 * name and rank widgets, and starts a one-second timer that copies PromotionWin's countdown into
 * the time label.
 */
using UnityEngine;

public class ItemPromotionWinPromotionBox3 : MonoBehaviour
{
	//商品列表
	private UIGrid goodsList;
  private UILabel timeLab;
	private UIButton buyBt;
  private UILabel priceLab;
  private UITexture shipImg;
  private UILabel shipNameLab;
  private UISprite rankImg;
  public proto_pay_info dataVo;
	void Awake()
	{
		goodsList = transform.Find("goodsList").GetComponent<UIGrid>();
    timeLab = transform.Find("timeLab").GetComponent<UILabel>();
		buyBt = transform.Find("buyBt").GetComponent<UIButton>();
    priceLab = buyBt.transform.Find("priceLab").GetComponent<UILabel>();
    shipImg = transform.Find("shipImg").GetComponent<UITexture>();
    shipNameLab = transform.Find("shipNameLab").GetComponent<UILabel>();
    rankImg = transform.Find("rankImg").GetComponent<UISprite>();

    UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = closePromotionWin;
    UIEventListener.Get(buyBt.gameObject).onClick = gotoBuy;
	}

	public void initData(proto_pay_info __dataVo)
  {
    dataVo = __dataVo;
    // A bought offer shows a fixed text and disables the buy button; otherwise the text key is
    // 100000 plus need_rmb, so need_rmb 30 reads key 100030.
    priceLab.text = dataVo.isbuy ? IncClass.Inter(1560) : (IncClass.Inter(100000+dataVo.need_rmb));
    buyBt.isEnabled = !dataVo.isbuy;
		// DestroyImmediate removes the child at once, so childCount drops each pass; a deferred
		// Destroy would leave the count unchanged and loop forever.
		while (goodsList.transform.childCount > 0)
    {
			DestroyImmediate(goodsList.transform.GetChild(0).gameObject);
		}
    for (int i = 0; i < dataVo.goods_info.goods_list.Count; i++) 
    {
        proto_goods_info gVo = dataVo.goods_info.goods_list[i];
        // Entries with sort id 11 fill the ship widgets instead of the grid; if several occur, the
        // last one wins.
        if (gVo.goods_sort_id == 11)
        {
            //主角飞船
            Goods goodsVo = IncClass.getGoodsVo(gVo.goods_sort_id, (int)gVo.goods_id);
            string icon = goodsVo._icon;
            string name = goodsVo._name;
            int rigTypeId = gVo.rig_type_id;
            int rank = gVo.rank;
            int perceive = gVo.perceive;
            int captain = gVo.captain;
            int control = gVo.control;
            shipImg.mainTexture = (Texture2D)Resources.Load(goodsVo._bigPic) ;
            shipNameLab.text = goodsVo._name;
            rankImg.spriteName = goodsVo._rank.ToString();
        }
        else
        {
            //奖励物品
            GameObject goodsObj = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab);
            ItemGoods goods = goodsObj.AddComponent<ItemGoods>();
            goods.initData(gVo);
        }
    }
		goodsList.repositionNow = true;
    // Cancelling first keeps repeated initData calls from stacking timers.
    CancelInvoke("timer");
    InvokeRepeating("timer", 0.0f, 1.0f);
	}
  
  /// <summary>
  /// 倒计时 
  /// </summary>
  private void timer()
  {
    // PromotionWin owns and decrements refreshTimeNum; this only displays it and stops once it is
    // not positive.
    if(PromotionWin.Instance.refreshTimeNum > 0)
    {
      timeLab.text = IncClass.secondToTime(PromotionWin.Instance.refreshTimeNum);
    }
    else
    {
      CancelInvoke("timer");
    }
  }
  
  private void closePromotionWin(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
    PromotionWin.Instance.closeWin();
	}
  
  private void gotoBuy(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
    IncClass.gotoPay(dataVo.pay_game_id, dataVo.need_rmb);
	}
}
