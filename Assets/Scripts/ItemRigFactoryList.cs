/*
 * One buildable warship card in the rig factory. The caller fills the public fields with the
 * ship's stats, costs, materials and display data, and Start then sets the picture, name and level
 * sprite and calls initData. initData checks whether the building level locks the card and whether
 * the player's game money and materials allow the build. It then toggles the lock background, gray
 * tint, required-level text and the red and new markers to match.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemRigFactoryList : MonoBehaviour
{
  public proto_make_rig_info _brVo;
  public int _rigSortId;
  public int _rigId;
  public int _rigLv;
  public string _rigInfo;
  public int _buildLv;
  public int _rigTypeId;
  //主角属性
  public string _rigName;
  //图片
  public string _rigBigPic;
  
  //战舰属性
  public int _speed;
  public float _hit;
  public float _dodge;
  public int _range;
  public int _maxHp;
  public int _makeGameMoney;
  public int _makeMetal;
  public int _makeParticle;
  
  public int _atk;
  //徽章加成名称
  public string _specialName1;
  //当前徽章加成
  public float _specialNum1;
  //下级战舰徽章加成
  public float _specialNumNext1;
  public string _specialName2;
  public float _specialNum2;
  public float _specialNumNext2;
  public string _specialName3;
  public float _specialNum3;
  public float _specialNumNext3;
  
  public int _armyNumNext;
  public int _armyNum;
  public int _armyHp;
  public int _armyAtk;
  
  public int _nowNum;
  public bool _isLock;
  public bool _isAllowMake;
  public List<proto_drop_goods_info> _matList;
  public List<proto_goods_info> _equipList;
  //新战舰数据Vo
  public proto_rig_info dataVo;
  
	private UITexture rigBigImg;
  private UILabel rigName;
  private UILabel needLv;
  private UISprite redPoint;
  private UILabel nowNum;
  private UISprite newPoint;
  private UISprite rigListBg;
  private UISprite rigListLockBg;
  private UISprite rigLv;
  
	void Awake()
	{
    rigBigImg = transform.Find("rigBigImg").GetComponent<UITexture>() ;
    rigListBg = transform.Find("rigListBg").GetComponent<UISprite>();
    rigListLockBg = transform.Find("rigListLockBg").GetComponent<UISprite>();
    rigName = transform.Find("rigName").GetComponent<UILabel>();
    needLv = transform.Find("needLv").GetComponent<UILabel>();
    redPoint = transform.Find("redPoint").GetComponent<UISprite>();
    newPoint = transform.Find("newPoint").GetComponent<UISprite>();
    nowNum = transform.Find("nowNum").GetComponent<UILabel>();
    rigLv = transform.Find("rigLv").GetComponent<UISprite>();
		_boxCollider = GetComponent<BoxCollider>();
	}
  
  private void Start()
  {
    Texture2D rigTex = (Texture2D)Resources.Load(_rigBigPic) ;
    rigBigImg.mainTexture = rigTex;
    rigName.text = _rigName;
    rigLv.spriteName = "rigLv" + _rigLv;
    initData();
  }
  
  
	public BoxCollider _boxCollider;
	
	public void initData()
	{
    // initData can be called before Unity runs Awake, for example on an inactive object, so it
    // caches the widgets itself while they are still null.
    if(nowNum == null)
    {
      Awake();
    }
    nowNum.text = _nowNum.ToString();
    // The lock state is updated only when a current building exists. A ship that needs building
    // level 5 while the building is at level 3 is locked, grayed and shows the required level.
    if(Common.nowBuild != null)
    {
      _isLock = _buildLv > Common.nowBuild._lv;
      rigListBg.gameObject.SetActive(!_isLock);
      rigListLockBg.gameObject.SetActive(_isLock);
      if(_isLock)
      {
        rigBigImg.color = ColorType.GrayColor;
      }
      else
      {
        rigBigImg.color = ColorType.NoColor;
      }
      needLv.gameObject.SetActive(_buildLv > Common.nowBuild._lv);
      needLv.text = string.Format(IncClass.Inter(442), _buildLv);
    }
    if(_makeGameMoney > Common.userVo.game_money)
    {
      _isAllowMake = false;
    }
    else
    {
      _isAllowMake = true;
    }
    // The new marker is decided here from the count and the money check alone, before the
    // materials are checked.
    newPoint.gameObject.SetActive(_nowNum == 0 && _isAllowMake);
    // Materials are goods of sort 3; the first one the player holds too few of makes the ship
    // unbuildable and ends the loop.
    for (int i = 0; i < _matList.Count; i++)
    {
      proto_drop_goods_info goodsVo = _matList[i] ;
      int needNum = goodsVo.num ;
      Goods pVo = IncClass.getGoodsVo(3, goodsVo.goods_id );
      string propName = pVo._name ;
      string icon = pVo._icon ;
      int nowNum = pVo._nowNum ;
      if(needNum > nowNum)
      {
        _isAllowMake = false;
        break;
      }
    }
    if(_isAllowMake)
    {
      redPoint.gameObject.SetActive(true);
    }
    else
    {
      redPoint.gameObject.SetActive(false);
    }
    // A locked ship can never be made and hides both markers, which overrides the checks above.
    if(_isLock)
    {
      //没解锁
      _isAllowMake = false;
      redPoint.gameObject.SetActive(false);
      newPoint.gameObject.SetActive(false);
    }
	}

}
