/*
 * Shows one league in a list and sends a join request for it. The caller fills the public fields
 * before the object starts. Start then hooks the join button and draws the fields through
 * initData, which can be called again after the fields change.
 */
using UnityEngine;

public class ItemLeagueWinLeagueList : MonoBehaviour {
    public long _id;
    public int _picId;
    public int _lv;
    public string _name;
    public int _nowNum;
    public int _maxNum;
    public int _condition;
    public int _starNum;
    public bool _isApply;

    private UISprite leagueIcon;
    private UILabel leagueLv;
    private UILabel leagueName;
    private UILabel leagueMember;
    private UILabel joinCondition;
    private UILabel leagueStars;
    private UIButton joinBt;

    void Awake() {
        //获取控件
        leagueIcon = transform.Find("leagueIcon").GetComponent<UISprite>();
        leagueLv = transform.Find("leagueLv").GetComponent<UILabel>();
        leagueName = transform.Find("leagueName").GetComponent<UILabel>();
        leagueMember = transform.Find("leagueMember").GetComponent<UILabel>();
        joinCondition = transform.Find("joinCondition").GetComponent<UILabel>();
        leagueStars = transform.Find("leagueStars").GetComponent<UILabel>();
        joinBt = transform.Find("joinBt").GetComponent<UIButton>();
    }

    void Start() {
        UIEventListener.Get(joinBt.gameObject).onPress = joinLeague;
        initData();
    }

    public void initData() {
        leagueIcon.spriteName = "league"+_picId;
        leagueLv.text = "Lv." + _lv.ToString();
        leagueName.text = _name;
        // The member count is green while there is room and red once full; for example, 20/20 is
        // red.
        if(_nowNum < _maxNum) {
            leagueMember.text = "[2CFF72]("+_nowNum +"/" + _maxNum +")[-]";
        } else {
            leagueMember.text = "[FF2525](" + _nowNum + "/" + _maxNum + ")[-]";
        }
        leagueStars.text = _starNum.ToString();
        // _condition indexes the '|'-separated text list, so it must be below that list's length.
        joinCondition.text = IncClass.Inter(404).Split('|')[_condition];
        joinBt.gameObject.SetActive(!_isApply);
        if (Common.userVo.league_id > 0L) {
            joinBt.gameObject.SetActive(false);
        } else {
            joinBt.gameObject.SetActive(true);
        }
    }

    //申请加入军团
    private void joinLeague(GameObject go,bool s) {
        // onPress fires on both press and release; only the press goes on to send.
        if(!s) {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        // The button is greyed out and given the applied sprite right away, at the same moment the
        // request is sent.
        joinBt.normalSprite = "joinBt2";
        joinBt.isEnabled = false;
        send_app_join_guild sv = new send_app_join_guild();
        sv.user_guild_id = _id;
        Net.send(12203, sv);
    }
}
