/*
 * One equipment slot in the rig factory that shows an equipment or skill icon and passes itself to
 * RigFactoryWin.showEquipInfo when clicked. The background and the type badge are optional
 * children and are filled only when they exist.
 */
using UnityEngine;

public class ItemRigEquipList : MonoBehaviour
{
  public int _needRigRank;
  public UISprite equipBg;
  public UISprite equipImg;
  private UISprite equipTypeImg;
  private UILabel equipType;
  public Goods goodsVo;

	void Awake()
	{
    if(transform.Find("equipBg") != null)
    {
      equipBg = transform.Find("equipBg").GetComponent<UISprite>();
    }
    equipImg = transform.Find("equipImg").GetComponent<UISprite>();
    if(transform.Find("equipTypeImg") != null)
    {
      equipTypeImg = transform.Find("equipTypeImg").GetComponent<UISprite>();
      equipType = equipTypeImg.transform.Find("equipType").GetComponent<UILabel>();
    }
    UIEventListener.Get(gameObject).onClick = onShowEquipInfo;
	}
	
	/// <summary>
	/// 初始化数据
	/// </summary>
	public void initData(Goods __goodsVo)
	{
    goodsVo = __goodsVo;
    if(equipBg != null)
    {
      equipBg.spriteName = "EquipRank" + goodsVo._rank;
    }
    if(equipTypeImg != null)
    {
      equipTypeImg.spriteName = "EquipType" + goodsVo._equipTypeId;
      equipType.text = goodsVo._equipTypeName;
    }
    equipImg.spriteName = goodsVo._icon;
    // Goods with a skill switch to the skill picture and name, which requires a skillNameLab
    // child; plain equipment is sized to 70 by 70.
    if(goodsVo._skillId > 0)
    {
      initSkill(goodsVo);
    }
    else
    {
      equipImg.width = 70;
      equipImg.height = 70;
    }
	}
  
  /// <summary>
  /// 获得技能信息
  /// </summary>
  public void initSkill(Goods __goodsVo)
  {
    goodsVo = __goodsVo;
    if(equipImg != null)
    {
      equipImg.spriteName = goodsVo._skillPic;
      UILabel skillName = transform.Find("skillNameLab").GetComponent<UILabel>();
      skillName.text = goodsVo._skillName;
    }
  }

  private void onShowEquipInfo(GameObject go)
  {
    SoundAction.PlayUISound("buttonAll");
    RigFactoryWin.Instance.showEquipInfo(this);
  }
  
}
