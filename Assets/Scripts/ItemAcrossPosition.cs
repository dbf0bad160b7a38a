/*
 * Shows one fort on the cross-server map. initData copies a server map record, rebuilds the list
 * of user ids in battle and places the object. It also decides which overlays show: the player's
 * own-army marker, the league name and icon coloured by whether the league is the player's, a
 * countdown label and a battle effect. The countdown runs through InvokeRepeating of timer once a
 * second until _lastTime is no longer positive. Clicking the fort passes this item to
 * AcrossWin.showPositionInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemAcrossPosition : MonoBehaviour
{
    /// <summary>
    /// 当前状态剩余秒数，为0表示不在这个状态中
    /// </summary>
    public int _lastTime;

    /// <summary>
    /// 要塞ID
    /// </summary>
    public long _id;

    /// <summary>
    /// 要塞地图图样
    /// </summary>
    public string _pic;

    /// <summary>
    /// 正在战斗的战报ID,处于这个ID，则右上角显示战斗状态，小地图显示战斗图标
    /// 注意：战场上可能有多个战斗队伍，所以这个战斗ID，将会有不同的值，如果是要显示战报，则显示最大的那个,这个ID是由服务器计算后单发协议给客户端
    /// 服务器计算过程如下：
    /// 计算所有跟我这个当前选择战斗会发生，且需要见过协议中的战斗的所有队伍，
    /// 产生下面这个战报ID
    /// </summary>
    public long _battleId;

    /// <summary>
    /// X轴坐标
    /// </summary>
    public int _mapX;

    /// <summary>
    /// Y轴坐标
    /// </summary>
    public int _mapY;

    /// <summary>
    /// 使用联盟表情
    /// </summary>
    public long _leagueId;
    public int _leagueIconId;
    
    /// <summary>
    /// 联盟名称
    /// </summary>
    public string _leagueName;

    /// <summary>
    /// 信息
    /// </summary>
    public string _info;

    /// <summary>
    /// 创建者名称
    /// </summary>
    public string _positionName;

    /// <summary>
    /// 服务器名称
    /// </summary>
    public string _serverName;

    /// <summary>
    /// 服务器Id
    /// </summary>
    public int _serverId;

    /// <summary>
    /// 解锁出现所需要守护该要塞的任务ID
    /// </summary>
    public List<int> _needIdArr;

    /// <summary>
    /// 进驻军队数量
    /// </summary>
    public int _rigNum;

    /// <summary>
    /// 战斗中的玩家ID列表
    /// </summary>
    public List<long> _battleUserIdList = new List<long>();

    /// <summary>
    /// 联盟列表
    /// </summary>
    public List<proto_guild_atk_info> _guildList;


    /// <summary>
    /// 被摧毁名称
    /// </summary>
    private UILabel positionName;

    /// <summary>
    /// 联盟名称
    /// </summary>
    private UILabel leagueName;

    /// <summary>
    /// 联盟图片
    /// </summary>
    private UISprite leagueIcon;

    /// <summary>
    /// 我的头像
    /// </summary>
    private UISprite myRigImg;

    /// <summary>
    /// 军队数量
    /// </summary>
    private UILabel rigNum;

    /// <summary>
    /// 战斗时间
    /// </summary>
    private UILabel battleTime;

    /// <summary>
    /// 战斗特效
    /// </summary>
    private GameObject battleEffect;

    /// <summary>
    /// 按钮
    /// </summary>
    private UIButton bt;

    /// <summary>
    /// 实例化
    /// </summary>
    void Awake ()
    {
        positionName = transform.Find("positionName").GetComponent<UILabel>();
        leagueName = transform.Find("leagueName").GetComponent<UILabel>();
        leagueIcon = leagueName.transform.Find("leagueIcon").GetComponent<UISprite>();
        myRigImg = transform.Find("myRigImg").GetComponent<UISprite>();
        rigNum = transform.Find("rigNum").GetComponent<UILabel>();
        battleTime = transform.Find("battleTime").GetComponent<UILabel>();
        battleEffect = transform.Find("battleEffect").gameObject;
        bt = GetComponent<UIButton>();
    }

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(gameObject).onClick = showInfo;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void initData(proto_index_map_info __fVo)
    {
        _id = __fVo.id;
        // The object name is built from the id; for example, id 12 gives "Fort-12".
        name = "Fort-" + _id;
        _battleId = __fVo.battle_id;  //所有战斗
        // Cleared on every update so repeated calls never pile up ids. It is filled only when
        // battle_id is positive, so a record with battle_id 0 leaves it empty whatever
        // user_id_list holds.
        _battleUserIdList.Clear();
        if (_battleId > 0)        
        {
            List<long> __userIdList = __fVo.user_id_list;
            for (int i = 0; i < __userIdList.Count; i++)
            {
                long __id = __userIdList[i];
                _battleUserIdList.Add(__id);
            }
        }
        _pic = __fVo.pic;
        _mapX = __fVo.x;
        _mapY = __fVo.y;
        _positionName = __fVo.name;
        _info = __fVo.info;
        _leagueId = __fVo.guild_id;
        _leagueIconId = __fVo.guild_icon_id;
        _leagueName = __fVo.guild_name;
        _lastTime = __fVo.last_time; //剩余时间，这么久之后结束
        _serverName = __fVo.server_name;
        _serverId = __fVo.server_id;
        _needIdArr = __fVo.list_front_id;
        _rigNum = __fVo.rig_num;
        _guildList = __fVo.guild_list;


        // Hidden first, then shown by either check below. The battle check runs second, so when
        // both hold the battle sprite is the one shown.
        myRigImg.gameObject.SetActive(false);//判断队伍是否在此

        if (AcrossWin.Instance.nowFortId == _id)//选中的队伍是本位置队伍
        {
            myRigImg.gameObject.SetActive(true);
            myRigImg.spriteName = "myRigImg";
        }
        if (_battleUserIdList.Contains(Common.userId))
        {
            myRigImg.gameObject.SetActive(true);
            myRigImg.spriteName = "myRigBattleImg";
        }


        positionName.text = _positionName;
        rigNum.text = _rigNum.ToString();
        // The sprite name is built from the icon id; for example, 5 gives "league5".
        leagueIcon.spriteName = "league" + _leagueIconId;

        //联盟是否是自己的/
        if (_leagueId == Common.userVo.league_id)
        {
            leagueName.text = "[46C714]" + _leagueName + "[-]";
        }
        else  //敌对势力
        {
            leagueName.text = "[FF2525]" + _leagueName + "[-]";
        }

        //判断是否有联盟
        if (_leagueId > 0)
        {
            leagueIcon.gameObject.SetActive(true);
            leagueName.gameObject.SetActive(true);
        }
        else
        {
            leagueIcon.gameObject.SetActive(false);
            leagueName.gameObject.SetActive(false);
        }


        // The fort picture name becomes the button's normal sprite, so the fort's look comes from
        // the record.
        bt.normalSprite = _pic;

        transform.localPosition = new Vector3(_mapX, _mapY, 0);


        // CancelInvoke first so an update during a running countdown never adds a second repeating
        // timer, which would subtract two per second. A first delay of 0 shows the time at once.
        if (_lastTime > 0) //是否在时限中,当前状态的持续时间
        {
            CancelInvoke("timer");
            InvokeRepeating("timer", 0, 1f);
            battleTime.gameObject.SetActive(true);
        }
        else
        {
            // A timer already running is not cancelled here, but it stops itself on its next tick
            // because _lastTime is no longer positive.
            battleTime.gameObject.SetActive(false);
        }

        if (_battleId > 0)  //是否有联盟在打
        {
            battleEffect.gameObject.SetActive(true);
        }
        else
        {
            battleEffect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 倒数时间
    /// </summary>
    void timer()
    {
        // Shows the value, then decrements it. Example: from 3 it shows 3, 2 and 1, and the fourth
        // call cancels and hides the label.
        if (_lastTime > 0)
        {
            battleTime.text = IncClass.secondToTime(_lastTime--);
        }                        
        else
        {
            CancelInvoke("timer");
            battleTime.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 查看详细信息
    /// </summary>
    /// <param name="go"></param>
    void showInfo(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The click does nothing when no AcrossWin instance exists.
        if (AcrossWin.Instance)
            AcrossWin.Instance.showPositionInfo(this);
    }
}
