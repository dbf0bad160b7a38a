/*
 * Draws a goods icon with its background and count, and opens the item info when clicked. Awake
 * finds whichever children exist, makes sure goodsVo is never null, adds drag support so the icon
 * scrolls inside scroll views, and wires the click to IncClass.showItemInfo. Each initData
 * overload resolves a Goods object and then calls the parameterless initData, which picks the
 * background sprite and count text. showNum and hideNum set flags that later initData calls honor.
 */
using UnityEngine;

public class ItemGoods : MonoBehaviour {
    public UISprite goodsImg;
	public UILabel goodsNum;
	public UISprite goodsBg;
	
	private bool _isShowNum;
	private bool _isHideNum;
	
	//物品ID
	public int _id;

	public Goods goodsVo;
	
	void Awake () {
        if (transform.Find("goodsImg") != null)
        {
            goodsImg = transform.Find("goodsImg").GetComponent<UISprite>();
        }
        if (transform.Find("goodsNum") != null)
        {
            goodsNum = transform.Find("goodsNum").GetComponent<UILabel>();
        }
        if (transform.Find("goodsBg") != null)
        {
            goodsBg = transform.Find("goodsBg").GetComponent<UISprite>();
        }
		// A goodsVo already present before Awake is drawn now; otherwise an empty Goods keeps
		// later reads from hitting null.
		if(goodsVo==null) {
			goodsVo = new Goods();
		}
		else {
			initData();
		}

        // Added only once, so repeated setup does not stack components.
        if (GetComponent<UIDragScrollView>() == null)
        {
            gameObject.AddComponent<UIDragScrollView>();
        }

		UIEventListener.Get(gameObject).onClick = showItemInfo;
	}
	
	public void removeEvent() { //取消事件监听
		Destroy(GetComponent<UIEventListener>());
	}

	public void removeCollider() {
		Destroy(GetComponent<BoxCollider>());
	}
	
	public void initData(Goods __goodsVo) {
		goodsVo = __goodsVo;
		initData();
	}
	
	public void initData(proto_goods_info __gVo) {
		goodsVo = IncClass.getGoodsVo(__gVo);
		initData();
	}
	
	public void initData(sbyte __goodsSortId,short __goodsId) {
		goodsVo = IncClass.getGoodsVo(__goodsSortId,__goodsId);
		initData();
	}
	
	/// <summary>
	/// Inits the data
	/// </summary>
	public void initData() { //初始数据
        if (goodsVo._info == string.Empty)
        {
            goodsVo._info = goodsVo._name;
        }
        if (goodsImg != null)
        {
			goodsImg.spriteName = goodsVo._icon;
		}
        if (goodsBg != null)
        {
            // Sort 11 and goods id 0 get fixed backgrounds; every other case uses the goods' own
            // background.
            if (goodsVo._goodsSortId == 3)
            { //装备
				goodsBg.spriteName = goodsVo._goodsBg;
			}
			else if(goodsVo._goodsSortId==11) {
				goodsBg.spriteName = "SmallRigInfoBg";
			}
            else if (goodsVo._goodsId == 0)
            {
				goodsBg.spriteName = "goodsBg_2_2";
			}
            else
            {
				goodsBg.spriteName = goodsVo._goodsBg;
			}
		}
        if (goodsNum != null)
        {
			// Shown if _num or _nowNum is positive or showNum was called; _num wins for the text,
			// and when both are zero the old text stays.
			goodsNum.gameObject.SetActive(goodsVo._num>0 || goodsVo._nowNum>0 || _isShowNum); 
			
            if (goodsVo._num > 0)
            {
				goodsNum.text = goodsVo._num.ToString();
            }
            else if (goodsVo._nowNum > 0)
            {
				goodsNum.text = goodsVo._nowNum.ToString();
			}
			// hideNum overrides the rule above, but a need count below overrides both.
			if(_isHideNum) {
				goodsNum.gameObject.SetActive(false);
			}
            //有需要物品数量的显示
            if (goodsVo._needNum > 0)
            {
                goodsNum.gameObject.SetActive(true);
				// For example, owning 3 of 5 gives red "3/5", while owning 5 of 5 gives plain
				// "5/5".
				if(goodsVo._needNum > goodsVo._nowNum) {
					goodsNum.text = "[FF2525]" + goodsVo._nowNum + "/" + goodsVo._needNum + "[-]";
                }
                else
                {
                    goodsNum.text = goodsVo._nowNum + "/" + goodsVo._needNum;
                }
			}
		}
	}
	
	public void showNum() {
		_isShowNum = true;
		if (goodsNum != null)
		{
			goodsNum.gameObject.SetActive(true);
		}
	}
	
	public void hideNum() {//不显示
		// The flag persists, so later initData calls keep the count hidden unless a need count is
		// set.
		_isHideNum = true;
        if (goodsNum != null)
        {
			goodsNum.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Shows _num even when it is zero, and sets the show flag for later redraws.
	/// </summary>
	public void refreshNum() { 
        if (goodsNum != null)
        {
			goodsNum.text = goodsVo._num.ToString();	
		}
		showNum();
	}
		
	private void showItemInfo(GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		IncClass.showItemInfo(this);
	}
}
