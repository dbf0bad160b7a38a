/*
 * Popup that reports attacks on the player. initData receives an attack-info reply and writes the
 * lost particle, metal and game money amounts. It fills up to three attacker panels with level,
 * name and time since the attack. Both buttons are wired to press events; the report button opens
 * BattleReportListWin before the window destroys itself. requestData has an empty body, so replies
 * routed here do nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UnderAttackWin : MonoBehaviour
{
    private recv_get_user_atk_info _data;
    private UISprite attackUserBg1;
    private UISprite attackUserBg2;
    private UISprite attackUserBg3;
    public static UnderAttackWin Instance;

    void Awake()
    {
        Instance = this;

        attackUserBg1 = transform.Find("attackUserBg1").GetComponent<UISprite>();
        attackUserBg2 = transform.Find("attackUserBg2").GetComponent<UISprite>();
        attackUserBg3 = transform.Find("attackUserBg3").GetComponent<UISprite>();

    }

    // Use this for initialization
    void Start()
    {
        // onPress passes a pressed flag; clickCloseWin acts only when it is true, i.e. on
        // press-down.
        UIEventListener.Get(transform.Find("closeBt").gameObject).onPress = clickCloseWin;
        UIEventListener.Get(transform.Find("battleBackBt").gameObject).onPress = battleBackBt;
        
    }

    public void initData(recv_get_user_atk_info __data)
    {
        List<proto_user_atk_info> __atkData = __data.report_list;
        int __energy = __data.particle_num;
        int __steel = __data.metal_num;
        int __gameMoney = __data.game_money_num;
        bool __isRepair = __data.is_repair;

        UILabel lostEnergty = transform.Find("lostParticle").GetComponent<UILabel>();
        UILabel lostGameMoney = transform.Find("lostGameMoney").GetComponent<UILabel>();
        UILabel lostSteel = transform.Find("lostMetal").GetComponent<UILabel>();

        lostEnergty.text = __energy.ToString();
        lostGameMoney.text = __gameMoney.ToString();
        lostSteel.text = __steel.ToString();

        transform.Find("lostParticle").GetComponent<UILabel>().text = __energy.ToString();

        // All panels are hidden first, so with one entry only the first panel shows.
        attackUserBg1.gameObject.SetActive(false);
        attackUserBg2.gameObject.SetActive(false);
        attackUserBg3.gameObject.SetActive(false);

        for (int i = 0; i < __atkData.Count; i++)
        {
            proto_user_atk_info atkData = __atkData[i];

            UISprite nowBg = null;
            // Index 0 uses the first panel, 1 the second, and every later index the third, so with
            // four entries the fourth overwrites the third's text.
            if (i == 0)
            {
                nowBg = attackUserBg1;
            }
            else if (i == 1)
            {
                nowBg = attackUserBg2;
            }
            else
            {
                nowBg = attackUserBg3;
            }
            nowBg.gameObject.SetActive(true);

            UILabel __userLv = nowBg.transform.Find("attackUserLv").GetComponent<UILabel>();
            UILabel __userName = nowBg.transform.Find("attackUserName").GetComponent<UILabel>();
            UILabel __attackTime = nowBg.transform.Find("attackTime").GetComponent<UILabel>();

            __userLv.text = "Lv." + atkData.lv;
            __userName.text = atkData.name;

            // The age is the current system time minus the report's Unix timestamp, converted to
            // DateTime and formatted by IncClass.secondToTimeInof.
            TimeSpan ts = Common.systemTime - IncClass.LiunxTimeToDateTime(atkData.time);
            string __time = IncClass.secondToTimeInof(ts);
            __attackTime.text = __time;
        }


    }

    private void battleBackBt(GameObject go, bool s)
    {
        // The report list opens before this window is destroyed.
        Main.Instance.OpenWindow("BattleReportListWin");
        closeWin();
    }
    //处理数据
    public void requestData(ServerData e)
    {

    }

    private void clickCloseWin(GameObject go, bool s)
    {
        if (!s)
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    public void closeWin()
    {
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        // Clears the static handle and Common.NowWin when the window goes away.
        Instance = null;
        Common.NowWin = null;
    }

}
