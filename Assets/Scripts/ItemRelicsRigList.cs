/*
 * Shows one warship of a battle lineup, with its name, picture, level sprite, star fill, power and
 * hit points. All of these come from the proto_rig_info inside a proto_hero_info, and the name and
 * picture come from the goods table under sort id 11.
 */
using UnityEngine;


public class ItemRelicsRigList : MonoBehaviour
{
  
  private UILabel rigName;
  private UISprite rigLv;
  private UILabel hpNum;
  private UISprite hpPro;
  private UISprite rigImg;
  private UILabel battlePoint;
  private UISprite star;
  public Goods rigGoodsVo;

  void Awake()
  {
    rigName = transform.Find("rigName").GetComponent<UILabel>();
    rigLv = transform.Find("rigLv").GetComponent<UISprite>();
    hpNum = transform.Find("hpNum").GetComponent<UILabel>();
    hpPro = transform.Find("hpPro").GetComponent<UISprite>();
    rigImg = transform.Find("rigImg").GetComponent<UISprite>();
    battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
    star = transform.Find("star").GetComponent<UISprite>();
  }
  
  /// <summary>
  /// 战舰出战阵容数据展示
  /// </summary>
  /// <param name="__rsVo"></param>
  public void initData(proto_hero_info __rsVo){
    proto_rig_info rigVo = __rsVo.user_rig_info;
    rigGoodsVo = IncClass.getGoodsVo(11, rigVo.rig_id );
    rigName.text = rigGoodsVo._name;
    rigImg.spriteName = rigGoodsVo._rigPic;
    rigLv.spriteName = "rigLv" + rigVo.rig_lv;
    // Five ranks fill the star bar, so rank 3 gives 0.6.
    star.fillAmount = rigVo.rig_rank / 5f;
    battlePoint.text = rigVo.power.ToString();
    hpNum.text = rigVo.now_hp + "/" +  rigVo.max_hp;
    // The float casts avoid integer division; 450 of 600 hp gives a fill of 0.75.
    hpPro.fillAmount = (float)rigVo.now_hp / (float)rigVo.max_hp;
  }
}
