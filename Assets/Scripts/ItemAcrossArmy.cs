/*
 * Shows one moving army marker on the cross-server map and animates it to its destination.
 * initData copies a server map record into the fields and places the marker where its route should
 * be at the server's current time. It then calls moveTo, which turns the sprite toward the end
 * point, derives a per-step offset and starts a one-second countdown coroutine. FixedUpdate then
 * moves the marker every physics step until it overshoots or the countdown reaches one second, and
 * the marker then removes itself from AcrossWin's army list and destroys itself. Clicking the
 * sprite sends a request carrying the army's id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemAcrossArmy : MonoBehaviour
{
    /// <summary>
    /// 本人剩余秒数
    /// </summary>
    private int _lastTime;

    /// <summary>
    /// 移动队伍ID
    /// </summary>
    public long _id;

    /// <summary>
    /// 创建者 ID
    /// </summary>
    public long _userId;

    /// <summary>
    /// 关联任务ID，如果是0，表示它也不攻击和占领
    /// </summary>
    public long _missionId;

    /// <summary>
    /// 攻打要塞的战报ID
    /// </summary>
    public long _battleId;

    /// <summary>
    /// X轴坐标
    /// </summary>
    public float _mapX;

    /// <summary>
    /// Y轴坐标
    /// </summary>
    public float _mapY;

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
    public string _userName;

    /// <summary>
    /// 服务器名称
    /// </summary>
    public string _serverName;

    /// <summary>
    /// 服务器Id
    /// </summary>
    public int _serverId;

    /// <summary>
    /// 移动目标
    /// </summary>
    public ItemAcrossPosition _target;

    /// <summary>
    /// 移动全程
    /// </summary>
    private float _allDistance;

    /// <summary>
    /// 目标点坐标X
    /// </summary>
    private float _targetX;

    /// <summary>
    /// 目标点坐标Y
    /// </summary>
    private float _targetY;

    /// <summary>
    /// 终点位置
    /// </summary>
    private Vector2 _endPosition;

    /// <summary>
    /// 移动总时间
    /// </summary>
    private int _moveNeedTime;

    /// <summary>
    /// 移动剩余距离
    /// </summary>
    private float _nowDistance;

    /// <summary>
    /// 移动总速度
    /// </summary>
    private float _moveSpeed;

    /// <summary>
    /// x移动速度
    /// </summary>
    private float _xSpeed;

    /// <summary>
    /// y移动速度
    /// </summary>
    private float _ySpeed;

    /// <summary>
    /// 是否移动
    /// </summary>
    private bool _isWalk;

    /// <summary>
    /// Sprite that is rotated to face the direction of travel; it is also the click target for
    /// showInfo.
    /// </summary>
    private UISprite armyImg;

    /// <summary>
    /// 名称
    /// </summary>
    private UILabel userName;
    /// <summary>
    /// Label that shows the remaining travel time; moveTimer hides it when the countdown finishes.
    /// </summary>
    private UILabel armyState;

    /// <summary>
    /// 实例化
    /// </summary>
    void Awake()
    {
        // initData writes to these components, so Awake must have run before initData is called.
        armyImg = transform.Find("armyImg").GetComponent<UISprite>();
        userName = transform.Find("userName").GetComponent<UILabel>();
        armyState = transform.Find("armyState").GetComponent<UILabel>();
    }

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(armyImg.gameObject).onClick = showInfo;
    }

    /// <summary>
    /// 查看详细信息
    /// </summary>
    /// <param name="go"></param>
    void showInfo(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // The request carries the army's own _id in its mission_id field, not _missionId.
        send_index_fort_lib_get_move_team vo = new send_index_fort_lib_get_move_team();
        vo.mission_id = _id;
        Net.send((ushort)16004, vo);
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void initData(proto_index_map_info __aVo)
    {
        _id = __aVo.id;
        _userId = __aVo.user_id;
        _battleId = __aVo.battle_id;
        _mapX = __aVo.x;
        _mapY = __aVo.y;
        _userName = __aVo.name;
        _info = __aVo.info;
        _leagueId = __aVo.guild_id;
        _leagueIconId = __aVo.guild_icon_id;
        _leagueName = __aVo.guild_name;
        _lastTime = __aVo.last_time; //剩余时间，这么久之后结束
        _serverName = __aVo.server_name;
        _serverId = __aVo.server_id;
        userName.text = _userName;


        _targetX = __aVo.tx;
        _targetY = __aVo.ty;

        _endPosition = new Vector2(_targetX, _targetY);

        int __beginTime = __aVo.begin_time;
        int __endTime = __aVo.end_time;
        int __nowTime = __aVo.now_time;

        // Measured from the record's start point before it is advanced below, so this is the full
        // route length. If it is zero, moveTo is never called.
        _allDistance = Vector2.Distance(new Vector2(_mapX, _mapY), _endPosition);

        int __passTime = __nowTime - __beginTime; //已经跑了多久
        int __allTime = __endTime - __beginTime;  //全部时间

        // The +1 keeps the divisor above zero when begin and end times are equal. Example: begin
        // 100, end 160, now 130 gives 30 / 61 ≈ 0.49.
        float __progress = __passTime / (float)(__allTime + 1);


        // The clamp to 0..1 keeps the marker on the segment when the server's now is before
        // begin_time or after end_time.
        __progress = __progress < 0 ? 0 : __progress;
        __progress = __progress > 1 ? 1 : __progress;

        // Linear interpolation toward the end point. Example: start (0,0), end (100,0) and
        // progress 0.5 give x = 0 - (0 - 100) * 0.5 = 50.
        _mapX = _mapX - (_mapX - _endPosition.x) * __progress;
        _mapY = _mapY - (_mapY - _endPosition.y) * __progress;

        transform.localPosition = new Vector3(_mapX, _mapY, 0);

        // The remaining whole seconds, floored at 1 so moveTo never divides by zero or a negative
        // number. Example: 60 total minus 30 passed leaves 30.
        _moveNeedTime = __allTime - __passTime;
        if (_moveNeedTime < 1)
            _moveNeedTime = 1;

        // With zero distance no countdown starts and _isWalk stays false, so walkEnd is never
        // reached and the marker stays in place.
        if (_allDistance > 0)
            moveTo();
    }

    /// <summary>
    /// 开始移动
    /// </summary>
    void moveTo()
    {
        Vector2 DureVec = _endPosition;
        Vector2 myPointVec = transform.localPosition;

        float y = DureVec.y - myPointVec.y;
        float x = DureVec.x - myPointVec.x;
        float atan2 = Mathf.Atan2(y, x);

        // Atan2 returns radians; 57.29578 converts them to the degrees that Quaternion.Euler
        // expects.
        armyImg.transform.rotation = Quaternion.Euler(0f, 0f, 57.29578f * atan2);

        _nowDistance = Vector2.Distance(transform.localPosition, DureVec);
        // Per-step distance: remaining distance spread over the remaining seconds, scaled by the
        // physics step time. Example: 300 units over 60 s at a 0.02 s step moves 0.1 per step.
        _moveSpeed = _nowDistance / _moveNeedTime * Time.fixedDeltaTime;
        // Splits the per-step distance into x and y parts along the heading; FixedUpdate adds
        // these each step.
        _xSpeed = _moveSpeed * Mathf.Cos(atan2);
        _ySpeed = _moveSpeed * Mathf.Sin(atan2);
        _isWalk = true;
        startMoveTimer();
    }

    /// <summary>
    /// 行走计时器
    /// </summary>
    void startMoveTimer()
    {
        // Stopping by name first ends any countdown started earlier, so repeated initData calls
        // never leave two loops decrementing _moveNeedTime.
        StopCoroutine("moveTimer");
        StartCoroutine("moveTimer");
    }

    /// <summary>
    /// Counts _moveNeedTime down once a second while it is above 1. onMove reads the same field and
    /// ends the walk once it is 1 or less. Example: starting at 3, it shows 2, waits, shows 1,
    /// waits, then leaves the loop and hides the label.
    /// </summary>
    IEnumerator moveTimer()
    {
        while (_moveNeedTime >1)
        {
            _moveNeedTime--;
            if (_moveNeedTime > 0)
            {
                armyState.text = " [" + IncClass.secondToTime(_moveNeedTime) + "]";
                if (armyState.isActiveAndEnabled == false)
                    armyState.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(1);
        }
        armyState.gameObject.SetActive(false);
    }

    /// <summary>
    /// 固定更新速率
    /// </summary>
    void FixedUpdate()
    {
        // Runs on the physics clock, which matches the fixedDeltaTime used in moveTo's speed.
        onMove();
    }

    /// <summary>
    /// 移动
    /// </summary>
    public void onMove()
    {
        // With a fort assigned as target, the heading and per-step speed are recomputed every step
        // toward its current position instead of the fixed end point. Inside FixedUpdate,
        // Time.deltaTime equals the fixed step.
        if (_target)  //有要寻找的目标
        {
            Vector2 targetPoint = _target.transform.localPosition;
            Vector2 myPointVec = transform.localPosition;

            float y = targetPoint.y - myPointVec.y;
            float x = targetPoint.x - myPointVec.x;
            float atan2 = Mathf.Atan2(y, x);

            armyImg.transform.rotation = Quaternion.Euler(0f, 0f, 57.29578f * atan2);

            _nowDistance = Vector2.Distance(myPointVec, targetPoint);
            _moveSpeed = _nowDistance / _moveNeedTime * Time.deltaTime;
            _xSpeed = _moveSpeed * Mathf.Cos(atan2);
            _ySpeed = _moveSpeed * Mathf.Sin(atan2);
        }

        if (_isWalk)
        {
            Vector2 targetPoint = transform.localPosition;
            targetPoint.Set(targetPoint.x + _xSpeed, targetPoint.y + _ySpeed);
            transform.localPosition = targetPoint;
            _nowDistance -= _moveSpeed;

            // The walk ends on overshoot or when the countdown is at 1 or less. Destroy is
            // deferred to the end of the frame, so the map coordinates below are still updated on
            // this call.
            if (_nowDistance < 0 || _moveNeedTime <= 1)
            {
                walkEnd();
            }

            _mapX = targetPoint.x;
            _mapY = targetPoint.y;
        }
    }

    /// <summary>
    /// 移动完成
    /// </summary>
    private void walkEnd()
    {
        _isWalk = false;
        destroy();
    }

    /// <summary>
    /// Public so other code can remove the marker too. It removes the item from AcrossWin's list
    /// before destroying it, so that list never keeps a reference to a destroyed object.
    /// </summary>
    public void destroy()
    {
        StopAllCoroutines();
        AcrossWin.Instance.allArmyItemList.Remove(this);
        Destroy(gameObject);
    }


}
