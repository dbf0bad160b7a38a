/*
 * Shows one enemy rig's attack, health and army numbers, masked by the spy level in _spyLv, which
 * the caller must set before initData. The exact values are written first and then overwritten
 * according to that level. Level 0 replaces every field with the first localized word. Level 1
 * turns each number into one of three band words. Any other level keeps the exact numbers.
 */
using System;
using UnityEngine;

public class ItemUserNearList : MonoBehaviour
{
    public int _spyLv;

    private ItemRigs itemRigs;
    private UILabel atkNum;
    private UISprite hpPro;
    private UILabel hpNum;
    private UILabel armyNum;
    private UILabel rigName;

    void Awake()
    {
        this.itemRigs = this.transform.Find("itemRigs").gameObject.AddComponent<ItemRigs>();
        this.atkNum = this.transform.Find("atkNum").GetComponent<UILabel>();
        this.hpNum = this.transform.Find("hpNum").GetComponent<UILabel>();
        this.hpPro = this.transform.Find("hpPro").GetComponent<UISprite>();
        this.armyNum = this.transform.Find("armyNum").GetComponent<UILabel>();
        this.rigName = this.transform.Find("rigName").GetComponent<UILabel>();
    }
    public void initData(proto_rig_info __hVo)
    {
        itemRigs.initData(__hVo);
        itemRigs.showHideInfo(_spyLv);

        // The localized text is split on '|', and spy level 1 reads indices 1 to 3, so it needs at
        // least four parts.
        string[] strs = IncClass.Inter(482).Split('|');
        int atk = __hVo.fire;
        int hpNow = __hVo.now_hp;
        int hpMax = __hVo.max_hp;
        int arm = __hVo.army_num;
        this.rigName.text = itemRigs.rigGoodsVo._name;
        this.atkNum.text = atk + "/s";
        this.armyNum.text = arm.ToString();
        this.hpNum.text = hpNow + "/" + hpMax;
        // Health fill is current over maximum, for example 1500 of 3000 gives 0.5.
        this.hpPro.fillAmount = (float)hpNow / (float)hpMax;
        this.hpPro.gameObject.SetActive(true);

        if (_spyLv == 0)//间谍0级
        {
            this.atkNum.text = strs[0];
            this.hpNum.text = strs[0];
            this.armyNum.text = strs[0];
            this.rigName.text = strs[0];
        }
        else if (_spyLv == 1)//间谍1级
        {
            string strAtk = strs[1];
            // Attack bands: 50 or less stays strs[1], 51 to 149 gives strs[2], 150 or more gives
            // strs[3].
            if (atk > 50 && atk < 150)//弱-中
            {
                strAtk = strs[2];
            }
            else if (atk >= 150)//强
            {
                strAtk = strs[3];
            }
            this.atkNum.text = strAtk;

            string strHp = strs[1];
            // Health bands: 2001 to 3499 gives strs[2] and above 5000 gives strs[3]; every other
            // value, including 3500 to 5000, keeps strs[1].
            if (hpNow > 2000 && hpNow < 3500)//低血
            {
                strHp = strs[2];
            }
            else if (hpNow > 5000)//高血
            {
                strHp = strs[3];
            }
            this.hpNum.text = strHp;

            string strArm = strs[1];
            // Army bands: 3 or less stays strs[1], 4 to 10 gives strs[2], 11 or more gives
            // strs[3].
            if (arm > 3 && arm < 11)//少-中
            {
                strArm = strs[2];
            }
            else if (arm > 10)//多
            {
                strArm = strs[3];
            }
            this.armyNum.text = strArm;
        }
    }
}
