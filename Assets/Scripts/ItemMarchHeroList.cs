/*
 * Shows one equipment slot on the march screen: its picture, star fill, power, level sprite and
 * health bar. initData stores the data, looks up the matching goods entry for the picture, then
 * activates the item.
 */
using UnityEngine;

public class ItemMarchHeroList : MonoBehaviour {
    public UIButton heroRig;
    private UILabel battlePoint;
    private UISprite hpPro;
    private UISprite heroShipHp;
    private UISprite star;
    private UISprite rigLv;

    public proto_rig_info dataVo;
    public Goods rigGoodsVo;

    void Awake() {
        //获取控件
        heroRig = transform.Find("heroRig").GetComponent<UIButton>();
        heroShipHp = transform.Find("heroShipHp").GetComponent<UISprite>();
        star = transform.Find("star").GetComponent<UISprite>();
        rigLv = transform.Find("rigLv").GetComponent<UISprite>();
        battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
    }

    //初始化数据
    public void initData(proto_rig_info __dataVo) {
        dataVo = __dataVo;
        rigGoodsVo = IncClass.getGoodsVo((sbyte)11, dataVo.rig_id);
        heroRig.normalSprite = rigGoodsVo._rigPic;
        heroRig.isEnabled = true;
        star.fillAmount = dataVo.rig_rank / 5f;
        battlePoint.text = dataVo.power.ToString();
        rigLv.spriteName = "rigLv" + dataVo.rig_lv;
        // The health fill is current over max; for example, 450 of 600 gives 0.75.
        heroShipHp.fillAmount = dataVo.now_hp / (float)dataVo.max_hp;

        //激活游戏物体播放动画
        gameObject.SetActive(true);
        TweenAlpha.Begin(gameObject, 0, 1, 0);
    }
}
