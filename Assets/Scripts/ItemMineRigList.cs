/*
 * Shows one equipment entry on the mine screen: name, fire rate, army count, health text and bar,
 * and an ItemRigHero view. The ItemRigHero component is added and cleared in Awake, and initData
 * fills it from the same hero info.
 */
using UnityEngine;

public class ItemMineRigList : MonoBehaviour {
    private UILabel armyName;
    private UILabel atkNum;
    private UISprite hpPro;
    private UILabel hpNum;
    private ItemRigHero itemRigHero;

    private UILabel armyNum;

    public Goods rigGoodsVo;

    void Awake() {
        //获取控件
        armyNum = transform.Find("armyNum").GetComponent<UILabel>();
        armyName = transform.Find("armyName").GetComponent<UILabel>();
        atkNum = transform.Find("atkNum").GetComponent<UILabel>();
        hpPro = transform.Find("hpPro").GetComponent<UISprite>();
        hpNum = hpPro.transform.Find("hpNum").GetComponent<UILabel>();
        itemRigHero = transform.Find("itemRigHero").gameObject.AddComponent<ItemRigHero>();
        itemRigHero.deleteAllState();
    }

    public void initData(proto_hero_info __hVo) {
        rigGoodsVo = IncClass.getGoodsVo((sbyte)11, __hVo.user_rig_info.rig_id);
        float __atk = __hVo.user_rig_info.fire;
        int __nowHp = __hVo.user_rig_info.now_hp;
        int __maxHp = __hVo.user_rig_info.max_hp;
        int __armyNum = __hVo.user_rig_info.army_num; ;
        armyName.text = rigGoodsVo._name;
        atkNum.text = __atk + "/s";
        armyNum.text = __armyNum.ToString();
        hpNum.text = __nowHp + "/" + __maxHp;
        // The fill is current over max health; for example, 30/120 gives 0.25.
        hpPro.fillAmount = __nowHp / (float)__maxHp;
        hpPro.gameObject.SetActive(true);
        itemRigHero.initData(__hVo);
        // Shrinks the hero view to 80 percent.
        itemRigHero.transform.localScale = new Vector2(0.8f, 0.8f);
    }
}
