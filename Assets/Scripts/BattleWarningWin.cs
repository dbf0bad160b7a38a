/*
 * Popup announcing a battle. initData copies the server's battle-open message into fields and
 * labels. The enter button stores the battle id and index in Common, closes any active Battle
 * window and opens the Battle scene. The auto and close buttons only destroy the popup. When
 * Common.userVo.new_step is 0, a one-second timer shows a countdown and closes the popup once it
 * runs out.
 */
using UnityEngine;

public class BattleWarningWin : MonoBehaviour {
    UILabel battleSate;
    UILabel battleTip;
    UILabel timeTipLab;
    UIButton enterBattleBt;
    UIButton autoBattleBt;
    UIButton closeBt;

    public static BattleWarningWin Instance;
	int _timeNum = 5;
    public string _atkName;       //攻方名字
    public long _atkUserId;
    public string _targerName;    //目标名字
    public string _battleTypeName; //战斗类型 字符
    public int _battleType;       //战斗类型
    public long _battleId;        //战斗ID
    public long _camps;
    public bool _isIndex;
	void Awake()
	{
        Instance = this;
        battleSate = transform.Find("battleSate").GetComponent<UILabel>();
        battleTip = transform.Find("battleTip").GetComponent<UILabel>();
        timeTipLab = transform.Find("timeTipLab").GetComponent<UILabel>();
        enterBattleBt = transform.Find("enterBattleBt").GetComponent<UIButton>();
        autoBattleBt = transform.Find("autoBattleBt").GetComponent<UIButton>();
        closeBt = transform.Find("closeBt").GetComponent<UIButton>();
    }

    void Start()
    {
        UIEventListener.Get(enterBattleBt.gameObject).onPress = goBattle;
        UIEventListener.Get(autoBattleBt.gameObject).onClick = clickCloseWin;
        UIEventListener.Get(closeBt.gameObject).onClick = clickCloseWin;
    }

    public void initData(recv_battle_open __rVo)
    {
        _camps = __rVo.camps;
        _atkName = __rVo.atk_name;
        _atkUserId = __rVo.atk_user_id;
        _targerName = __rVo.targer_name;
        _battleTypeName = __rVo.battle_type_name;
        _battleId = __rVo.battle_id;
        _battleType = __rVo.battle_type;
        _isIndex = __rVo.is_index; 

        battleSate.text = _battleTypeName;
        // A camps value of 1 uses text 467 with only the target name; any other value uses 468
        // with both the attacker and target names.
        if (_camps == 1)
        {
            battleTip.text = string.Format(IncClass.Inter(467), _targerName);
        }
        else
        {
            battleTip.text = string.Format(IncClass.Inter(468), _atkName, _targerName);
        }

        timeTipLab.gameObject.SetActive(Common.userVo.new_step == 0);
        _timeNum = 5;
        // Cancelling first keeps repeated initData calls from stacking several timers on one
        // popup.
        CancelInvoke("timer");
        if (Common.userVo.new_step == 0)
        {
            InvokeRepeating("timer", 0f, 1f);
        }
    }

    void goBattle(GameObject go, bool s)
	{
        // The press handler is also called with s false on release; ignoring that call means one
        // press opens the scene only once.
        if (!s)
        {
            return;
        }

        //关闭正在进行中的战斗界面
        if (Battle.Instance && Battle.Instance.isActiveAndEnabled)
        {
            Battle.Instance.closeWin();
        }

        Common.openBattleType = 1;
        Common.battleId = _battleId;
        Common.isIndex = _isIndex;
		Main.Instance.openScene ("Battle");
        closeWin();
    }

    void timer()
    {
        if (_timeNum > 0)
        {
            // The post-decrement shows the current value, so the calls at 0 to 4 seconds show 5,
            // 4, 3, 2 and 1, and the call at 5 seconds closes the popup.
            timeTipLab.text = string.Format(IncClass.Inter(1583), _timeNum--);
        }
        else
        {
            closeWin();
        }
    }
	void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		closeWin ();
	}

    public void closeWin()
    {
		Destroy(gameObject);
    }

	void OnDestroy()
	{
		Instance = null;
	}
}
