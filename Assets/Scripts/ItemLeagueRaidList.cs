/*
 * Shows one league raid difficulty and routes its buttons either into a running battle or to the
 * war window. The caller sets _raidId and, if a battle exists, _battleId, then calls initData with
 * the server's difficulty info. initData stores what the buttons need and picks which controls
 * show. openWarWin hands that stored data to other screens through static Common fields, and a
 * one-second repeating timer counts _lastTime down on the battleTime label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemLeagueRaidList : MonoBehaviour {
    private UILabel raidName;
    private UILabel teamNum;
    private UILabel battlePointNum;
    private UIButton joinBt;
    private UIButton battleBt;
    private UIButton memberBt;
    private UISprite thisBg;
    private UILabel battleTime;
    private UILabel unlockTip;
    private GameObject warBox;

    public int _hard = 1;

    public long _battleId;
    private int _needBattlePoint;
    private long _missionId;
    private List<proto_user_atk_rig_info> _userList;
    public int _raidId;
    private int _lastTime;

    private fb_config fbConfigVo;

    void Awake() {
        //获取控件
        raidName = transform.Find("raidName").GetComponent<UILabel>();
        battlePointNum = transform.Find("battlePointNum").GetComponent<UILabel>();
        warBox = transform.Find("warBox").gameObject;
        teamNum = warBox.transform.Find("teamNum").GetComponent<UILabel>();
        joinBt = warBox.transform.Find("joinBt").GetComponent<UIButton>();
        memberBt = warBox.transform.Find("memberBt").GetComponent<UIButton>();
        battleBt = warBox.transform.Find("battleBt").GetComponent<UIButton>();
        unlockTip = transform.Find("unlockTip").GetComponent<UILabel>();
        thisBg = gameObject.GetComponent<UISprite>();
        battleTime = transform.Find("battleTime").GetComponent<UILabel>();
    }

    void Start() {
        UIEventListener.Get(joinBt.gameObject).onClick = openWarWin;
        UIEventListener.Get(memberBt.gameObject).onClick = openMemberBox;
        UIEventListener.Get(battleBt.gameObject).onClick = openWarWin;
    }

    //初始化数据
    public void initData(proto_fb_hard_info __rVo) {
        // Looks up the config by the preset _raidId plus this difficulty, so _raidId must be set
        // before this call; if no entry matches, the label keeps its previous name.
        fbConfigVo = fb_config.GetList().Find(n => n.ParentFBId == _raidId && n.Hard == __rVo.hard);
        if(fbConfigVo != null) {
            raidName.text = fbConfigVo.Name;
        }
        _needBattlePoint =__rVo.power;
        battlePointNum.text = _needBattlePoint.ToString();
        _missionId = __rVo.mission_id;
        _userList = __rVo.user_list;
        _lastTime = __rVo.last_time;
        // A positive _battleId means a battle already exists, so only the battle button shows;
        // otherwise join, member count and member list are offered.
        if (_battleId > 0) {
            joinBt.gameObject.SetActive(false);
            battleBt.gameObject.SetActive(true);
            teamNum.gameObject.SetActive(false);
            memberBt.gameObject.SetActive(false);
        } else {
            joinBt.gameObject.SetActive(true);
            battleBt.gameObject.SetActive(false);
            teamNum.gameObject.SetActive(true);
            memberBt.gameObject.SetActive(true);
        }
        // Stops any timer left by an earlier initData so repeated calls do not stack several
        // countdowns.
        CancelInvoke("timer");
        if (_lastTime > 0) {
            battleTime.gameObject.SetActive(true);
            // The first tick runs at once. With last_time 3 the label reads 3, 2, 1 on successive
            // seconds, and the fourth tick hides it.
            InvokeRepeating("timer", 0, 1);
        } else {
            battleTime.gameObject.SetActive(false);
        }
        string[] __types = IncClass.Inter(402).Split(',');
        _hard = __rVo.hard;
        thisBg.spriteName = "BoxBg" + _hard;
        teamNum.text = __rVo.now_num + "/" + __rVo.max_num;
        bool __isPark = __rVo.is_open;
        // A closed difficulty hides the whole war box and shows the unlock tip instead.
        if (__isPark) {
            warBox.gameObject.SetActive(true);
            unlockTip.gameObject.SetActive(false);
        } else {
            warBox.gameObject.SetActive(false);
            unlockTip.gameObject.SetActive(true);
        }
    }

    //打开战斗界面
    private void openWarWin(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        // With a battle under way the Battle scene opens for that battle id; otherwise the
        // mission's power need, id and difficulty are left in Common for the WarWin window to
        // read.
        if (_battleId > 0L) {
            Common.openBattleType = 1;
            Common.battleId = _battleId;
            Main.Instance.openScene("Battle");
        } else {
            Common.needBattlePoint = _needBattlePoint;
            Common.missionId = _missionId;
            Common.raidHard = _hard;
            Common.battleType = 21;
            Main.Instance.OpenWindow("WarWin");
        }
    }

    //打开成员成员
    void openMemberBox(GameObject go) {
        SoundAction.PlayUISound("buttonAll");
        // Does nothing until initData has supplied a member list.
        if (_userList == null) {
            return;
        }
        LeagueRaidWin.Instance.showMemberBox(_userList);
    }

    //定时
    void timer() {
        if (_lastTime > 0) {
            // Shows the current value and then decrements it, so the label never shows zero.
            battleTime.text = IncClass.secondToTime2(_lastTime--);
        } else {
            battleTime.gameObject.SetActive(false);
            CancelInvoke("timer");
        }
    }
}
