/*
 * Renders one stage node on the story map from public fields the caller fills. initData then shows
 * the name and the finished and locked states, and adds or removes a battle marker. A click goes
 * one of two ways. A node with a battle id asks for confirmation, and goBattle launches the Battle
 * scene. Any other node must pass a series of checks before StoryWin.showEnemyInfo shows the
 * stage.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class ItemStoryList : MonoBehaviour
{
    public long _id;
    public int _chapterId;
    public int _position;
    public string _name;
    public string _info;
    public string _winInfo;
    public string _loseInfo;
    public int _starNum;
    public bool _isFinish;
    public bool _isOpen;
    public long _battleId;
    public List<proto_rig_num_info> _heroList;
    public List<proto_goods_info> _goodsList;

    private UILabel townName;
    private UISprite lockImg;
    private UISprite doneImg;
    /// <summary>
    /// Not looked up in Awake; it is created by initData only when a battle id is present.
    /// </summary>
    private GameObject battleImg;

    void Awake()
    {
        townName = transform.Find("townName").GetComponent<UILabel>();
        lockImg = transform.Find("lockImg").GetComponent<UISprite>();
        doneImg = transform.Find("doneImg").GetComponent<UISprite>();
    }

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = showInfo;
    }

    public void initData()
    {
        townName.text = _name;
        doneImg.gameObject.SetActive(_isFinish);
        lockImg.gameObject.SetActive(!_isOpen);
        // A zero _battleId removes any marker left from an earlier call. A nonzero one adds the
        // marker only if battleImg is not already set.
        if (_battleId == 0)
        {
            if (battleImg != null)
            {
                Destroy(battleImg.gameObject);
            }
        }
        else
        {
            GameObject battleObj = LoadRes.loadRes("ItemStoryWinBattleImg");
            if (battleImg == null)
            {
                battleImg = NGUITools.AddChild(this.gameObject, battleObj);
            }
        }
    }

    void showInfo(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Battle nodes skip every other check, including lock state and build level.
        if (_battleId > 0)
        {
            IncClass.confirmWin(IncClass.Inter(756), goBattle, null);
            return;
        }

        // The checks run in order: build level, then locked, then already finished. Each failure
        // shows a tip and stops.
        if (StoryWin.Instance && StoryWin.Instance.nowBuildLv < StoryWin.Instance.needBuildLv)
        {
            IncClass.tipTextWin(string.Format(IncClass.Inter(484), StoryWin.Instance.needBuildLv));
            return;
        }

        if (!_isOpen)
        {
            IncClass.tipTextWin(640);//关卡未开启
            return;
        }

        if (_isFinish)
        {
            IncClass.tipTextWin(646);//关卡已通过
            return;
        }

        if (StoryWin.Instance)
        {
            StoryWin.Instance.showEnemyInfo(this);
        }
    }

    void goBattle(object obj)
    {
        SoundAction.PlayUISound("buttonAll");
        // The node is destroyed and the battle parameters are set in Common before the scene
        // switch. The story window is closed afterwards if it is still open.
        Destroy(this.gameObject);
        Common.openBattleType = 1;//开场动画是从城镇弹出
        Common.battleType = 13;//打架类型：剧情打怪类
        Common.battleId = _battleId;
        Main.Instance.openScene("Battle");

        if (StoryWin.Instance)
        {
            StoryWin.Instance.closeWin();
        }
    }
}
