/*
 * Fills one entry of a relics report with a player's index, name, level, head sprite and gained
 * goods from a recv_mystery_lib_get_user_info. The caller sets _index before initData, because
 * initData writes it to the number label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemRelicsReportList : MonoBehaviour
{
  public int _index;
  private UILabel userName;
  private UISprite userHead;
  private UILabel userNum;
  private UILabel userLv;
  private UILabel metalNum;
  private UILabel gameMoneyNum;
  private UILabel particleNum;
  private UIScrollView relicsGoodsGridBox;
  private UIGrid relicsGoodsList;
  
	void Awake()
	{
    userHead = transform.Find("userHead").GetComponent<UISprite>();
    userName = transform.Find("userName").GetComponent<UILabel>();
    userNum = transform.Find("userNum").GetComponent<UILabel>();
    userLv = transform.Find("userLv").GetComponent<UILabel>();
    metalNum = transform.Find("metalNum").GetComponent<UILabel>();
    gameMoneyNum = transform.Find("gameMoneyNum").GetComponent<UILabel>();
    particleNum = transform.Find("particleNum").GetComponent<UILabel>();
    relicsGoodsGridBox = transform.Find("relicsGoodsBox/relicsGoodsGridBox").GetComponent<UIScrollView>();
    relicsGoodsList = relicsGoodsGridBox.transform.Find("relicsGoodsList").GetComponent<UIGrid>();
    
	}
	
	public void initData(recv_mystery_lib_get_user_info __rVo)
	{
    userNum.text = _index.ToString();
    userName.text = __rVo.name;
    userLv.text = "Lv." + __rVo.lv;
    userHead.spriteName = __rVo.head_pic;
    List<proto_goods_info> goodsList = __rVo.goods_list;
    // Goods with sort ids 4, 8 and 9 only set the matching amount labels, which keep their old
    // text when that sort id is absent; every other goods entry becomes an item in the grid.
    for (int i = 0; i < goodsList.Count; i++)
    {
      proto_goods_info gVo = goodsList[i];
      int sortId = gVo.goods_sort_id;
      int num = gVo.num;
      if(sortId == 4)
      {
        gameMoneyNum.text = num.ToString();
      }
      else if(sortId == 8)
      {
        metalNum.text = num.ToString();
      }
      else if(sortId == 9)
      {
        particleNum.text = num.ToString();
      }
      else
      {
        GameObject goodsObj = NGUITools.AddChild(relicsGoodsList.gameObject, Data.itemGoodsPrefab);
        // UIDragScrollView on each item lets a drag that starts on the item scroll the surrounding
        // UIScrollView.
        ItemGoods goods = goodsObj.AddComponent<UIDragScrollView>().gameObject.AddComponent<ItemGoods>();
        goods.initData(gVo);
        goods.transform.localScale = new Vector3(0.6f, 0.6f, 0);
      }
    }
	}


}
