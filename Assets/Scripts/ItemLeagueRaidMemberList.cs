/*
 * Fills one raid member row: the name, up to five equipment icons with level and star fill, and
 * the sum of their power. Each call resets the slots and the total first, so a reused row shows
 * only the new member's data.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLeagueRaidMemberList : MonoBehaviour {
    private UILabel battlePoint;
    private UILabel userName;
    private UISprite rigImg1;
    private UISprite rigImg2;
    private UISprite rigImg3;
    private UISprite rigImg4;
    private UISprite rigImg5;

    private int _allBattlePoint;

    void Awake() {
        //获取控件
        battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
        userName = transform.Find("userName").GetComponent<UILabel>();
        rigImg1 = transform.Find("rigImg1").GetComponent<UISprite>();
        rigImg2 = transform.Find("rigImg2").GetComponent<UISprite>();
        rigImg3 = transform.Find("rigImg3").GetComponent<UISprite>();
        rigImg4 = transform.Find("rigImg4").GetComponent<UISprite>();
        rigImg5 = transform.Find("rigImg5").GetComponent<UISprite>();
    }

    void Start() {

    }

    //初始化数据
    public void initData(proto_user_atk_rig_info __uVo) {
        userName.text = __uVo.name;
        // All five slots start hidden; the loop shows one per entry and leaves unused slots
        // hidden.
        rigImg1.gameObject.SetActive(false);
        rigImg2.gameObject.SetActive(false);
        rigImg3.gameObject.SetActive(false);
        rigImg4.gameObject.SetActive(false);
        rigImg5.gameObject.SetActive(false);
        _allBattlePoint =0;
        List<proto_hero_info> __rigs = __uVo.rig_list;
        // Entry i goes to slot i+1, so rig_list is expected to hold at most five entries.
        for(int i=0; i<__rigs.Count;i++) {
            proto_hero_info __hVo = __rigs[i];
            proto_rig_info __rVo = __hVo.user_rig_info;
            UISprite __rig = null;
            if(i==0) {
                __rig = rigImg1;
            } else if (i==1) {
                __rig = rigImg2;
            } else if (i==2) {
                __rig = rigImg3;
            } else if (i==3) {
                __rig = rigImg4;
            } else if (i == 4) {
                __rig = rigImg5;
            }
            __rig.gameObject.SetActive(true);
            __rig.spriteName = IncClass.getGoodsVo((sbyte)11, __rVo.rig_id)._rigPic;
            UISprite __lv = __rig.transform.Find("rigLv").GetComponent<UISprite>();
            __lv.spriteName = "rigLv" + __rVo.rig_lv;
            UISprite __star = __rig.transform.Find("star").GetComponent<UISprite>();
            // The star fill is rank over five; for example, rank 3 gives 0.6.
            __star.fillAmount = __rVo.rig_rank / 5f;
            // The total is the plain sum of each entry's power; for example, 1200 and 800 show
            // 2000.
            _allBattlePoint += __rVo.power;
        }
        battlePoint.text = _allBattlePoint.ToString() ;
    }
}
