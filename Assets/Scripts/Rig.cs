/*
 * Drives one battle unit: a ship, or a tower when _isTower is set. Each FixedUpdate either aims
 * the tower turret or steers the ship toward _targetVec, draws its move line and pins formation
 * followers to their slots around the hero. The fire methods start coroutines that spawn pooled
 * bullets, missiles or lasers, and they count themselves in _fireWaitNum. changeHp applies signed
 * HP changes and shows the floating numbers. readyDead waits until _fireWaitNum reaches zero, then
 * destroys the unit, takes it off the Battle lists and checks whether the battle is over.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 *船模块
 */
public class Rig : MonoBehaviour
{
    /// <summary>
    /// Logical map position, in the parent's local units. onMove adds velocity to it and copies it
    /// into transform.localPosition, so any code that teleports the unit must also set this field
    /// or the next step jumps back.
    /// </summary>
    public Vector2 _myPointVec;
    public List<UISprite> beMoveLineList = new List<UISprite>();
    /// <summary>
    /// Keyed by send position. Every fire method indexes it directly, so an unknown key throws
    /// KeyNotFoundException.
    /// </summary>
    public Dictionary<int, FirePoint> _fireList = new Dictionary<int, FirePoint>();
    public List<Formation> _formationList;
    /// <summary>
    /// Followers pinned to this hero's formation, and units summoned under it. rigDead on a hero
    /// kills every entry, and a dying follower removes itself from its leader's list.
    /// </summary>
    public List<Rig> _formationArmyList = new List<Rig>(), _callArmyList = new List<Rig>();
    public GameObject movie;
    private GameObject chooseMovie;
    public GameObject targetMovie, talkMovie;
    public UISprite moveLine;
    private UISprite rigPic;
    public ItemBattleHeroHead heroHead;
    public UISprite miniIcon, hpBg, hpPro;
    public GameObject holdMovie;
    public UILabel rigName;
    public string heroPic;
    public UISprite rigLv, star;
    GameObject rank1, rank2, rank3, rank4;
    public List<RigCostHp> rigCostHpList = new List<RigCostHp>();
    public long _armyId;
    public int _id, _rigLv, _rigTypeId;
    public int _teamId, _callTeamId;
    public long _userId;
    public string _rigName;
    public int _nowShieldHp;
    public bool _isHero;
    public long _camps;
    public long _rigId;
    public float _nowHp;
    public int _maxHp;
    public int _nowMp;
    public int _maxMp;
    public float _speed;//移动速度
    public float _oldSpeed;
    /// <summary>
    /// Current speed. It ramps toward _oldSpeed while travelling and ramps down near the target;
    /// onMove turns it into _speed.
    /// </summary>
    float _nowSpeed;
    float _xSpeed, _ySpeed;//船速度
    float _xAngle, _yAngle;//方向夹角
    /// <summary>
    /// formationMove uses this as the follower's offset from its leader's position.
    /// </summary>
    public Vector3 _pxVec; //船头像素点
    /// <summary>
    /// Set to -1 or +1 once per move, on the first onMove step after moveTo or walkEnd reset it to
    /// 0, so the ship keeps turning the same way for the whole move.
    /// </summary>
    private int _rotationDir;//转动方向
    public float _rotationSpeed;//转动速度
    public float _radian;//自身与目标点的弧度 
    public float _atkRange; //攻击范围
    public bool _isBuild; //防御塔
    public bool _isTower; //塔
    public bool _isMainRig; //主塔
    public bool _isAuto;//是否由机器人控制
    public bool _isHoldFormation = true;//是否队行进
    public Rig _target, _moveTarget;//当前锁定的目标,当前鼠标点击的目标
    public Vector2 _targetVec;//当前移动的目标点
    private float _distance; //自己与目标点之间的距离
    /// <summary>
    /// When _isMyDead is set, the ship is ramming: it chases _targetRig and applies the stored
    /// damage when it arrives.
    /// </summary>
    public HitRig _hitRig;//撞击参数
    private GameObject _prefab;
   
    /// <summary>
    /// Set by holdFormation(false). Once formation holding resumes, the follower travels back to
    /// its slot instead of snapping to it.
    /// </summary>
    public bool _isMoveToFormation;//是否需要先回到编队中来

    private bool _isWalk;
    public int _orderState;//士兵行动方案
    public int _nowFormationId;
    /// <summary>
    /// Number of fire coroutines still running. rigDead waits for it to reach zero so in-flight
    /// volleys finish with this rig as their sender.
    /// </summary>
    private int _fireWaitNum;
    /// <summary>
    /// moveTo sets it to 300 and FixedUpdate lowers it by one per step.
    /// </summary>
    public int _checkIsDeadNum;

    void Awake()
    {
        // Prefab for the floating HP numbers that changeHp creates on demand.
        _prefab = LoadRes.loadRes("RigCostHp");
        // Child lookups are optional. A missing child leaves its field null, and later code checks
        // these fields before use.
        Transform mm = transform.Find("rigSprite/holdMovie");
        if(mm != null)
        {
            holdMovie = mm.gameObject;
        }
        Transform tt = transform.Find("rigSprite/rigPng");
        if (tt != null)
            this.rigPic = tt.GetComponent<UISprite>();
        tt = transform.Find("hpBg");
        if (tt != null)
            this.hpBg = tt.GetComponent<UISprite>();
        tt = transform.Find("hpBg/rank1");
        if (tt != null)
            this.rank1 = tt.gameObject;
        tt = transform.Find("hpBg/rank2");
        if (tt != null)
            this.rank2 = tt.gameObject;
        tt = transform.Find("hpBg/rank3");
        if (tt != null)
            this.rank3 = tt.gameObject;
        tt = transform.Find("hpBg/rank4");
        if(tt != null)
            this.rank4 = tt.gameObject;
    }

    void Start()
    {
        if(hpPro != null)
        {
            // Both fields are already set when Start runs, so the bar shows the starting HP ratio,
            // for example 750 of 1000 gives 0.75.
            hpPro.fillAmount = _nowHp / _maxHp;
            changeBaseResTip();
        }
        if(holdMovie != null)
        {
            holdMovie.gameObject.SetActive(false);
        }
        // The getImg markers start hidden; changeBaseResTip shows them as HP drops.
        if (rank1)
        {
            rank1.transform.Find("getImg").gameObject.SetActive(false);
        }
        if (rank2)
        {
            rank2.transform.Find("getImg").gameObject.SetActive(false);
        }
        if (rank3)
        {
            rank3.transform.Find("getImg").gameObject.SetActive(false);
        }
        if (rank4)
        {
            rank4.transform.Find("getImg").gameObject.SetActive(false);
        }
        rotationZero();
    }

    //初始朝向地图中心
    void rotationZero()
    {
        // Vector from the unit to the map centre; Atan2 turns it into the heading in radians.
        float dly = Battle.Instance.mapWidth / 2f - _myPointVec.y;
        float dlx = Battle.Instance.mapHeight / 2f - _myPointVec.x;
        _radian = Mathf.Atan2(dly, dlx);
        if (_rotationSpeed > 0)
        {
            // Radians to whole degrees, shifted by 360 and taken mod 360 to land in 0..359. For
            // example -π/2 gives -90 + 360 = 270.
            int iAngle = Convert.ToInt32((360 / (2 * Mathf.PI)) * _radian + 360) % 360;
            movie.transform.rotation = Quaternion.Euler(0, 0, iAngle);
        }
    }

    void FixedUpdate()
    {
        // Countdown runs every step, whether or not the unit is moving.
        if(_checkIsDeadNum > 0)
        {
            _checkIsDeadNum--;
        }
        if (_isTower)
        { //设置炮台角度
            // The turret tracks a live target. With no target it keeps facing the last _targetVec.
            if (_target)
            {
                _targetVec = _target.transform.localPosition;
            }

            float dly = _targetVec.y - _myPointVec.y;
            float dlx = _targetVec.x - _myPointVec.x;
            _radian = Mathf.Atan2(dly, dlx);
            int iAngle = Convert.ToInt32((360 / (2 * Mathf.PI)) * _radian + 360) % 360;
            movie.transform.rotation = Quaternion.Euler(0, 0, iAngle);
            // The minimap shows towers at 5% scale with a fixed (-10, -10) offset.
            miniIcon.transform.localPosition = transform.localPosition * 0.05f + new Vector3(-10, -10, 0);
        }
        else
        {
            //处理船移动
            onMove();
            if (moveLine)
            {
                drawLine();
            }
            //如果是队长 处理队列移动
            if (_isHero && _isHoldFormation)
            {
                formationMove();
            }
        }
    }
    public void holdFormation(bool __isHoldFormation)
    {
        _isHoldFormation = __isHoldFormation;
        // Releasing the formation does not move followers right away. It only flags them so they
        // return to their slots once holding resumes.
        if(_isHoldFormation == false)
        {
            for (int j = 0; j < _formationArmyList.Count; j++)
            {
                Rig armyRig = _formationArmyList[j];
                armyRig._isMoveToFormation = true;
            }
        }
    }
    //船群队形移动
    void formationMove()
    {
        try
        {
            if (_formationArmyList.Count > 0)
            {
                // The follower rotation below copies this.movie, so without it there is nothing to
                // align to.
                if(movie == null)
                {
                    return;
                }
                Rig armyRig = null;
                Vector2 pointVec;
                float __distance = 0;
                for (int i = 0; i < _formationArmyList.Count; i++)
                {
                    armyRig = _formationArmyList[i];
                    if(armyRig == null)
                    {
                        continue;
                    }
                    // Slot position is the leader's position plus the follower's _pxVec offset.
                    pointVec = transform.localPosition + armyRig._pxVec;
                    //让部队回到自己队形的位置
                    if (armyRig._isMoveToFormation)
                    {
                        //测试当前距离
                        __distance = Vector2.Distance(pointVec, armyRig.transform.localPosition);
                        // Within 5 units the follower counts as back in its slot. From the next
                        // step it is pinned instead of steered.
                        if (__distance < 5)
                        {
                            armyRig._isMoveToFormation = false;
                        }
                        else
                        {
                            //设置当前部队当前坐标
                            armyRig._myPointVec = armyRig.transform.localPosition;
                            armyRig.moveTo(pointVec);
                        }
                    }
                    else
                    {
                        // Clearing _isWalk stops the follower's own onMove, so the leader alone
                        // places it and turns it to the leader's heading.
                        armyRig._isWalk = false;
                        armyRig.transform.localPosition = pointVec;
                        armyRig.movie.transform.rotation = this.movie.transform.rotation;
                    }
                }
            }
        }
        catch(Exception _e)
        {
            Debug.Log(_e.StackTrace);
            // A failure on one follower aborts the rest of this step's loop. It is logged and
            // reported instead of thrown out of FixedUpdate.
            BuglyAgent.ReportException(_e, "Rig - formationMove");
        }
    }
    /**
     * 隐形
     */
    public void hideArmy(int __time)
    {
        if(this.rigPic == null)
        {
            return;
        }
        // Own-camp units stay faintly visible at 0.4 alpha. Other camps fade to fully transparent
        // and also hide their engine fire, HP bar and star.
        if(this._camps == Battle.Instance.userCamps)
        {
            TweenAlpha.Begin(this.movie.gameObject, 2f, 0.4f, 0);
        }
        else
        {
            TweenAlpha.Begin(this.movie.gameObject, 2f, 0.0f, 0);
            Transform shipFire = transform.Find("rigSprite/shipFire");
            if(shipFire != null)
            {
                shipFire.gameObject.SetActive(false);
            }
            if(hpBg != null)
            {
                this.hpBg.gameObject.SetActive(false);
            }
            if(this.star != null)
            {
                this.star.gameObject.SetActive(false);
            }
        }
        // Cancelling first means a new call restarts the timer rather than stacking restores.
        // __time is in milliseconds, so 3000 gives 3 s.
        CancelInvoke("hideArmyTimer");
        Invoke("hideArmyTimer", __time / 1000f);
    }
    
    void hideArmyTimer()
    {
        // Restores full alpha and re-enables the parts hideArmy may have hidden, for both camps.
        TweenAlpha.Begin(this.movie.gameObject, 2f, 1f, 0);
        Transform shipFire = transform.Find("rigSprite/shipFire");
        if (shipFire != null)
        {
            shipFire.gameObject.SetActive(true);
        }
        if (hpBg != null)
        {
            this.hpBg.gameObject.SetActive(true);
        }
        if(this.star != null)
        {
            this.star.gameObject.SetActive(true);
        }
    }
    /**
     * 行进
     */
    public void moveTo(Vector2 vec2)
    {
        _targetVec = vec2;
        _isWalk = true;
        _rotationDir = 0;
        // 300 fixed steps before the countdown in FixedUpdate reaches zero.
        _checkIsDeadNum = 300;
    }
    void onMove()
    {
        // Hero minimap icon scale: 200 / mapWidth, so a 4000-wide map gives 0.05.
        if(_isHero && this.miniIcon && Battle.Instance)
        {
            this.miniIcon.transform.localPosition = this.transform.localPosition * (200f / Battle.Instance.mapWidth);
        }
        if (!_isWalk)
        {
            return;
        }
        //撞击
        if (_hitRig != null && _hitRig._targetRig != null && _hitRig._isMyDead)
        {
            _targetVec = _hitRig._targetRig.transform.localPosition;
        }
        //求角度
        float dly = _targetVec.y - _myPointVec.y;
        float dlx = _targetVec.x - _myPointVec.x;
        _radian = Mathf.Atan2(dly, dlx);

        // Target bearing and current heading, both as whole degrees in 0..359.
        int iAngle = Convert.ToInt32((360 / (2 * Mathf.PI)) * _radian + 360) % 360;
        int _angle = Convert.ToInt32(movie.transform.rotation.eulerAngles.z + 360) % 360;
        // Raw difference with no wrap, so headings 1 and 359 count as 358 apart.
        int __angle = Mathf.Abs(iAngle - _angle);
        // Integer division: 90 gives 90/180 = 0, which is clamped up to 0.6, and only a difference
        // of 0 gives 1. A turning ship therefore moves at 60% of _nowSpeed.
        float _nowRotationSpeed = (180 - __angle) / 180;
        if (_nowRotationSpeed > 1)
        {
            _nowRotationSpeed = 1;
        }
        else if (_nowRotationSpeed < 0.6)
        {
            _nowRotationSpeed = 0.6f;
        }
        if (_rotationDir == 0)
        {
            // Picks the shorter way round. From 10 to 350, qw = 340 > 180 gives -1, turning down
            // through 0. From 350 to 10, qw = -340 gives +1.
            int qw = iAngle - _angle;
            if (
                ((iAngle > _angle) && (qw > 180)) ||
                ((iAngle < _angle) && (qw > -180))
            )
            {
                _rotationDir = -1;
            }
            else
            {
                _rotationDir = 1;
            }
        }
        // Within one turn step (_rotationSpeed + 1 degrees), snap to the exact bearing and run at
        // full _nowSpeed. Otherwise rotate one step and slow down.
        if (__angle < _rotationSpeed + 1)
        {
            if (__angle > 1)
            {
                movie.transform.rotation = Quaternion.Euler(0, 0, iAngle);
            }
            _speed = _nowSpeed;
        }
        else if (_rotationDir != 0)
        {
            movie.transform.rotation = Quaternion.Euler(0, 0, _angle + _rotationSpeed * _rotationDir);
            _speed = _nowSpeed * _nowRotationSpeed;
        }
        //X,Y上的单位速度
        _xAngle = Mathf.Cos(_angle * Mathf.Deg2Rad);
        _yAngle = Mathf.Sin(_angle * Mathf.Deg2Rad);
        _xSpeed = (_speed * _xAngle);
        _ySpeed = _speed * _yAngle;

        _myPointVec.Set(_myPointVec.x + _xSpeed, _myPointVec.y + _ySpeed);
        transform.localPosition = _myPointVec;

        float lastX = _targetVec.x - _myPointVec.x;
        float lastY = _targetVec.y - _myPointVec.y;
        // Squared distance, compared with 40 * 40 = 1600 to avoid a square root.
        _distance = (lastX * lastX) + (lastY * lastY);
        if (_distance < 40 * 40)
        {
            // A ramming ship that arrives ends its move, deals the stored HP and shield damage,
            // kills the target if flagged, and then dies itself.
            if (_hitRig != null && _hitRig._isMyDead)
            {
                walkEnd();
                
                if (_hitRig._targetRig != null)
                {
                    _hitRig._targetRig.changeHp(_hitRig._hitHp, _hitRig._hitShield);
                    if(_hitRig._isKill)
                    {
                        _hitRig._targetRig.readyDead(null);
                    }
                }
                readyDead(null);
            }
            else
            {
                // Braking: each step removes 1.6% of _oldSpeed, so from full speed it reaches zero
                // and ends the walk after 63 steps.
                _nowSpeed -= _oldSpeed * 0.016f;
                if (_nowSpeed < 0)
                {
                    _nowSpeed = 0;
                    walkEnd();
                }
            }
        }
        else
        {
            if (_nowSpeed < _oldSpeed)
            {
                // Heroes accelerate more slowly: 0.8% of _oldSpeed per step (125 steps to full
                // speed) against 1.5% (about 67 steps) for other units.
                if(_isHero)
                {
                    _nowSpeed += _oldSpeed * 0.008f;
                }
                else
                {
                    _nowSpeed += _oldSpeed * 0.015f;
                }
            }
        }
    }
    void walkEnd()
    {
        _isWalk = false;
        _rotationDir = 0;
    }


    /// <summary>
    /// Unlike walkEnd, this also removes the move line and markers through clearLine.
    /// </summary>
    public void stopMove()
    {
        _isWalk = false;
        clearLine();
    }

    /**
     *发射导弹
     */
    public void fireMissile(Rig targetHero, int sendPosition, int targetPosition, float hitHp, int hitShieldHp, bool isKill, bool isBeHit, List<HitRig> targetList)
    {
        // Throws if sendPosition has no fire point. The target is stored as _target so a tower
        // turret turns toward it.
        FirePoint firePoint = _fireList[sendPosition];
        SoundAction.PlayAudio(firePoint._soundEffect, this.transform);
        this._target = targetHero;

        // Takes a pooled missile and copies the fire point's speed and effects plus this shot's
        // damage, kill flag and splash list onto it.
        Missile __missile = Cache.addMissile(firePoint._effectName);
        __missile._sendPosition = sendPosition;
        // Spawns at the muzzle, converted into effect-layer space by getFirePoint.
        __missile.transform.localPosition = getFirePoint(sendPosition);
        __missile._sendHero = this;
        __missile._speed = firePoint._fireSpeed;
        __missile._hitHp = hitHp;
        __missile._hitShield = hitShieldHp;
        __missile._isKill = isKill;
        __missile._bombEffect = firePoint._bombEffect;
        __missile._bombSound = firePoint._bombSound;
        __missile.moveTo(targetHero, targetPosition);
        __missile._isBeHit = isBeHit;
        __missile._beHitSendPosition = targetPosition;
        __missile._targetList = targetList;
    }
    //开始子弹射击
    public void fireBullet(int __sendPosition, int __targetPosition, Rig __targetHero, int __hitHp, int hitShieldHp, bool __isKill, bool __isNeedMiss, List<HitRig> targetList)
    {
        FirePoint __firePoint = _fireList[__sendPosition];

        this._target = __targetHero;
        StartCoroutine(fireBulletTimer(__firePoint, __targetHero, __targetPosition, __hitHp, __isKill, __isNeedMiss, targetList));
    }

    IEnumerator fireBulletTimer(FirePoint __firePoint, Rig __target, int __targetFirePoint, int __allHitHp, bool __isKillArmy, bool __isNeedMiss, List<HitRig> targetList)
    {
        // Counted before the charge-up wait so that rigDead holds off for the whole volley,
        // including the wait.
        _fireWaitNum++;
        // Skill shots play a charge animation first. _holdTime is in milliseconds and counted down
        // in 100 ms waits, so 250 gives three waits, 0.3 s.
        if (__firePoint._skillId > 0 && this.holdMovie)
        {
            if (__firePoint._holdTime > 0)
            {
                SoundAction.PlayUISound(__firePoint._holdSound);
                int __holdTime = __firePoint._holdTime;
                holdMovie.gameObject.SetActive(true);
                while (__holdTime > 0)
                {
                    __holdTime -= 100;
                    yield return new WaitForSeconds(0.1f);
                }
            }
            holdMovie.gameObject.SetActive(false);
        }
        SoundAction.PlayAudio(__firePoint._soundEffect, this.transform);
        int __allHitNum = __firePoint._fireNum;
        int __hitNum = 0;
        // Number of shots that hit. Volleys under 4 all hit; otherwise Random.Range with an
        // exclusive upper bound gives fireNum-2 to fireNum, e.g. 6 gives 4, 5 or 6.
        if (__firePoint._fireNum < 4)
        {
            __hitNum = __firePoint._fireNum;
        }
        else
        {
            __hitNum = UnityEngine.Random.Range(__firePoint._fireNum - 2, __firePoint._fireNum + 1);
        }
        int __nowHitNum = 0;
        // Damage is split over hitting shots only, so 100 HP over 4 hits gives 25 per hit. Misses
        // still carry the value but are flagged as misses.
        float __perHitHp = (float)__allHitHp / (float)__hitNum;
        // One interval for the whole volley, between half and all of _fireTime milliseconds, in
        // seconds. For example 200 gives 0.1–0.2 s.
        float __timerNum = UnityEngine.Random.Range(__firePoint._fireTime * 0.5f, __firePoint._fireTime) * 0.001f;
        WaitForSeconds __waitTime = new WaitForSeconds(__timerNum);
        while (__allHitNum > 0)
        {
            // Stops early if the target is destroyed or the battle is gone. _fireWaitNum is still
            // decremented after the loop.
            if(__target == null)
            {
                break;
            }
            if(Battle.Instance == null)
            {
                break;
            }
            Bullet __bullet = Cache.addBullet(__firePoint._effectName);
            __bullet._sendHero = this;
            //每发射

            __bullet._hitHp = __perHitHp;
            __bullet._speed = __firePoint._fireSpeed;
            __bullet._bombEffect = __firePoint._bombEffect;
            __bullet._bombSound = __firePoint._bombSound;
            __bullet._myPointVec = getFirePoint(__firePoint._position);
            __bullet.transform.localPosition = __bullet._myPointVec;
            __bullet._targetList = targetList;
            bool __isMiss = true;
            bool __isKill = false;
            // Forces a hit when the remaining shots only just cover the remaining hits, forces a
            // miss once all hits are spent, and flips a coin otherwise. This gives exactly
            // __hitNum hits unless __isNeedMiss is set.
            int __needHitNum = __hitNum - __nowHitNum;
            if (__needHitNum >= __allHitNum)
            {
                __isMiss = false;
            }
            else
            {
                if (__nowHitNum == __hitNum)
                {
                    __isMiss = true;
                }
                else
                {
                    int doMiss = UnityEngine.Random.Range(0, 2);
                    if (doMiss > 0)
                    {
                        __isMiss = false;
                    }
                }
            }
            // __isNeedMiss turns every shot in the volley into a miss.
            if(__isNeedMiss)
            {
                __isMiss = __isNeedMiss;
            }
            if (__isMiss == false)
            {
                __nowHitNum++;
                // Only the last hitting shot carries the kill flag, so the target dies on the
                // final impact.
                if (__nowHitNum == __hitNum)
                {
                    __isKill = __isKillArmy;
                }
            }
            __bullet._isKill = __isKill;
            __bullet.moveTo(__target, __targetFirePoint, __isMiss);
            __allHitNum -= 1;
            yield return __waitTime;
        }
        _fireWaitNum--;
    }

    /// <summary>
    /// Point-defence fire at an incoming missile instead of a rig.
    /// </summary>
    public void fireBeBullet(int sendPosition, Missile targetMissile)
    {
        FirePoint __firePoint = _fireList[sendPosition];
        __firePoint._nowFireNum = 0;
        StartCoroutine(fireBulletTimer(__firePoint, targetMissile));
    }
    IEnumerator fireBulletTimer(FirePoint __firePoint, Missile targetMissile)
    {
        _fireWaitNum++;
        SoundAction.PlayAudio(__firePoint._soundEffect, this.transform);
        int i = 0;
        // Fires fireNum or fireNum + 1 bullets, 0.1 s apart. Every bullet is a hit and the last
        // one is flagged to destroy the missile.
        int __needHitNum = UnityEngine.Random.Range(__firePoint._fireNum, __firePoint._fireNum + 2);
        int __nowHitNum = 0;
        while (i < __needHitNum)
        {
            Bullet __bullet = Cache.addBullet(__firePoint._effectName);
            __bullet._sendHero = this;
            __bullet._speed = __firePoint._fireSpeed;
            __bullet._bombEffect = __firePoint._bombEffect;
            __bullet._bombSound = __firePoint._bombSound;
            __bullet.transform.localPosition = getFirePoint(__firePoint._position);

            bool __isMiss = false;
            bool __isKill = false;
            if (__isMiss == false)
            {
                __nowHitNum++;
                if (__nowHitNum == __needHitNum)
                {
                    __isKill = true;
                }
            }
            __bullet._isKill = __isKill;
            __bullet.moveToMissile(targetMissile);
            i++;
            float __timerNum = 0.1f;
            yield return new WaitForSeconds(__timerNum);
        }
        __firePoint._nowFireNum = 0;
        _fireWaitNum--;
    }


    #region 开始激光射击
    public void fireLaser(int sendPosition, int __targetPosition, Rig __targetHero,int __hitHp, bool __isKill, List<HitRig> targetList)
    {

        this._target = __targetHero;
        StartCoroutine(fireLaserTimer(sendPosition, __targetPosition, __targetHero,__hitHp, __isKill, targetList));
    }

    IEnumerator fireLaserTimer(int sendPosition, int __targetPosition, Rig __targetHero, int __hitHp, bool __isKill, List<HitRig> targetList)
    {
        _fireWaitNum++;
        // Same charge-up as bullets, then a single laser from the pool. addLaser can return null,
        // and then nothing is fired but the counter is still released.
        FirePoint __firePoint = _fireList[sendPosition];
        if (__firePoint._skillId > 0 && this.holdMovie)
        {
            if (__firePoint._holdTime > 0)
            {
                SoundAction.PlayAudio(__firePoint._holdSound, this.transform);
                int __holdTime = __firePoint._holdTime;
                holdMovie.gameObject.SetActive(true);
                while (__holdTime > 0)
                {
                    __holdTime -= 100;
                    yield return new WaitForSeconds(0.1f);
                }
            }
            holdMovie.gameObject.SetActive(false);
        }
        SoundAction.PlayAudio(__firePoint._soundEffect, this.transform);
        Laser __laser = Cache.addLaser(__firePoint._effectName);
        if (__laser != null)
        {
            __laser._sendHero = this;
            __laser._sendPosition = sendPosition;
            __laser._targetPosition = __targetPosition;
            __laser._hitHp = __hitHp;
            __laser._isKill = __isKill;
            __laser._targetList = targetList;
            __laser.transform.localPosition = getFirePoint(sendPosition);
            __laser.moveTo(__targetHero);
        }
        _fireWaitNum--;
    }

    #endregion

    #region 技能多导弹发射
    public void skillFireManyMissile(int __sendPosition, int __targetPosition, Rig __targetHero, int __hitHp, bool __isKill, bool __isBeHit)
    {
        StartCoroutine(fireManyMissileTimer(__sendPosition, __targetPosition, __targetHero, __hitHp, __isKill, __isBeHit));
    }

    IEnumerator fireManyMissileTimer(int __sendPosition, int __targetPosition, Rig __targetHero, int __hitHp, bool __isKill, bool __isBeHit)
    {

        _fireWaitNum++;
        FirePoint __firePoint = _fireList[__sendPosition];
        // Damage is split evenly over _fireNum missiles. For example 300 over 3 gives 100 each,
        // and only the last missile carries the kill flag.
        float __hitHpPer = __hitHp / (float)__firePoint._fireNum;
        for (int i = 0; i < __firePoint._fireNum; i++)
        {
            bool __isKillPer = false;
            if (__isKill && i == __firePoint._fireNum - 1)
            {
                __isKillPer = true;
            }
            // These missiles carry no shield damage and no splash list.
            fireMissile(__targetHero, __sendPosition, __targetPosition, __hitHpPer, 0, __isKillPer, __isBeHit, null);
            // _fireTime milliseconds scaled by 1.0–1.5 and converted to seconds. For example 200
            // gives 0.2–0.3 s between missiles.
            yield return new WaitForSeconds(__firePoint._fireTime * UnityEngine.Random.Range(0.001f, 0.0015f));
        }
        _fireWaitNum--;
    }
    #endregion

    public void setSkillBuff()
    {

    }

    /**
     * 取发出导弹点
     */
    public Vector2 getFirePoint(int __position)
    {
        FirePoint fitePoint = _fireList[__position];
        GameObject fire = fitePoint._firePoint;
        // Projectiles are parented to the effect layer, so the muzzle's world position is
        // converted into that layer's local space.
        return Battle.Instance.effectLayer.transform.InverseTransformPoint(fire.transform.position);
    }

    /// <summary>
    /// __hp is a signed change: negative for damage, positive for healing.
    /// </summary>
    public void changeHp(float __hp, int shield)
    {
        int __showHp = 0;
        // A zero change only plays the Skill_10 effect, loaded asynchronously and bound to this
        // rig. The zero value then returns below without touching HP.
        if(__hp == 0)
        {
            LoadRes.Instance.loadResAysn("Skill_10", new LoadRes.LoadResCallBack(delegate (object obj) 
            {
                try
                {
                    SoundAction.PlayUISound("sound_skill_10");
                    GameObject g = (GameObject)obj;
                    FrameMovie frameMovie = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, g).AddComponent<FrameMovie>();
                    frameMovie._target = this;
                    frameMovie._isBindTarget = true;
                    frameMovie._isLoop = true;
                    frameMovie.transform.localPosition = this.transform.localPosition;
                    TweenAlpha.Begin(frameMovie.gameObject, 1.5f, 0f, 0f);
                    // The effect fades out over 1.5 s and is destroyed at the same time. Any
                    // failure inside the callback is swallowed.
                    Destroy(frameMovie.gameObject, 1.5f);
                }
                catch(Exception)
                {
                }
                
            }));
        }
        // Displayed amount is rounded away from zero, so 0.3 shows as 1 and -12.2 as -13. Only an
        // exact 0 gives 0.
        if (__hp > 0)
        {
            __showHp = Convert.ToInt32(Mathf.Ceil(__hp));
        }
        else
        {
            __showHp = Convert.ToInt32(Mathf.Floor(__hp));
        }
        if(__showHp == 0)
        {
            return;
        }
        if (Common.openBattleType == 1)
        {
            // Reuses a popup that is not fading and shows the same sign, passing the new number to
            // it. Otherwise it takes an idle popup (_preShowHp 0) or creates one from _prefab.
            RigCostHp __hpObj = rigCostHpList.Find(n => {
                return n._isAlphaMovie == false && ((n._preShowHp < 0 && __showHp < 0) || (n._preShowHp > 0 && __showHp > 0));
            });

            if (__hpObj != null)
            {
                __hpObj.initData(__showHp);
            }
            else
            {
                __hpObj = rigCostHpList.Find(n => {
                    return n._isAlphaMovie == false && n._preShowHp == 0;
                });
                if (__hpObj == null)
                {
                    __hpObj = NGUITools.AddChild(this.gameObject, _prefab).AddComponent<RigCostHp>();
                    rigCostHpList.Add(__hpObj);
                }
                __hpObj.setInit();
                __hpObj._rig = this;
                __hpObj.initData(__showHp);
            } 
            if (hpPro != null)
            {
                changeBaseResTip();
            }
        }
        // HP is capped at _maxHp but can go below zero; the bar clamps its fill at 0 instead.
        _nowHp += __hp;
        if (_nowHp > _maxHp)
        {
            _nowHp = _maxHp;
        }
        // Only heroes update the HP bar and portrait here.
        if (_isHero)
        {
            if (hpPro != null)
            {
                float _hppre = _nowHp / _maxHp;
                hpPro.fillAmount = _hppre < 0 ? 0 : _hppre;
            }
            if (heroHead)
            {
                heroHead.changeHp(_nowHp);
            }
        }
    }
    void changeBaseResTip()
    {
        // Only applies to _rigId 1000. Markers appear at or below 70%, 50%, 25% and 0% fill, so
        // 0.4 shows rank1 and rank2. Nothing here hides them again.
        if(_rigId == 1000)
        {
            if (rank1 && hpPro.fillAmount <= 0.7f && rank1.transform.Find("getImg") != null)
            {
                GameObject a = rank1.transform.Find("getImg").gameObject;
                a.gameObject.SetActive(true);
            }
            if (rank2 && hpPro.fillAmount <= 0.5f && rank2.transform.Find("getImg") != null)
            {
                GameObject a = rank2.transform.Find("getImg").gameObject;
                a.gameObject.SetActive(true);
            }
            if (rank3 && hpPro.fillAmount <= 0.25f && rank3.transform.Find("getImg") != null)
            {
                GameObject a = rank3.transform.Find("getImg").gameObject;
                a.gameObject.SetActive(true);
            }
            if (rank4 && hpPro.fillAmount <= 0 && rank4.transform.Find("getImg") != null)
            {
                GameObject a = rank4.transform.Find("getImg").gameObject;
                a.gameObject.SetActive(true);
            }
        }
    }

    /**
     * 队伍选中
     */
    public void chooseTeam()
    {
        // The selection circle is created on first selection (a larger one for heroes). Later
        // selections reactivate it and replay a scale-down from 3x with a fade-in.
        if (chooseMovie == null)
        {
            GameObject circle;
            if(_isHero)
            {
                circle = LoadRes.loadRes("ChooseCircle");
            }   
            else
            {
                circle = LoadRes.loadRes("SmallChooseCircle");
            }
            chooseMovie = NGUITools.AddChild(this.gameObject, circle);
        }
        else
        {
            chooseMovie.gameObject.SetActive(true);
            TweenAlpha.Begin(chooseMovie.gameObject, 0, 0, 0);
            TweenScale.Begin(chooseMovie.gameObject, 0, new Vector3(1, 1, 1));
            iTween.ScaleFrom(chooseMovie.gameObject, iTween.Hash("scale", new Vector3(3, 3, 1), "time", 0.6f, "easyType", iTween.EaseType.easeInBounce));
            TweenAlpha.Begin(chooseMovie.gameObject, 0.6f, 1, 0);
        }
        if (_isHero)
        {
            if (moveLine)
            {
                this.moveLine.gameObject.SetActive(true);
            }
            if (_moveTarget && _moveTarget.targetMovie)
            {
                _moveTarget.targetMovie.SetActive(true);
            }
            // A hero selects its formation recursively, so its followers show their smaller
            // circles too.
            for (int i = 0; i < _formationArmyList.Count; i++)
            {
                _formationArmyList[i].chooseTeam();
            }
        }
    }
    public void cancelChoose()
    {
        if (chooseMovie)
            chooseMovie.gameObject.SetActive(false);
        // Deselecting a hero also hides its move-target marker and deselects its followers.
        if (_isHero)
        {
            cancelTarget();
            for (int i = 0; i < _formationArmyList.Count; i++)
            {
                _formationArmyList[i].cancelChoose();
            }
        }
    }
    public void cancelTarget()
    {
        if (_moveTarget && _moveTarget.targetMovie)
        {
            _moveTarget.targetMovie.SetActive(false);
        }
    }
    //清除线
    public void deleteMoveLine()
    {
        if (moveLine)
        {
            Destroy(this.moveLine.gameObject);
            moveLine = null;
        }
        if (this.targetMovie)
        {
            Destroy(targetMovie);
            targetMovie = null;
        }
    }
    //清除线
    public void clearLine()
    {
        deleteMoveLine();

        // Destroys every line sprite in beMoveLineList and replaces the list with an empty one.
        if (this.beMoveLineList.Count > 0)
        {
            for (int i = 0; i < beMoveLineList.Count; i++)
            {
                if (beMoveLineList[i])
                {
                    Destroy(beMoveLineList[i].gameObject);
                }
            }
            this.beMoveLineList.Clear();
            this.beMoveLineList = new List<UISprite>();
        }

        if (this.targetMovie)
        {
            Destroy(targetMovie.gameObject);
            targetMovie = null;
        }
        // Also destroys the marker on the unit this one was steering toward, and drops that link.
        if (_moveTarget)
        {
            if (_moveTarget.targetMovie)
            {
                Destroy(_moveTarget.targetMovie.gameObject);
            }
            this._moveTarget = null;
        }
    }


    /**
     * 队伍移动显示线
     */
    public  void drawLine()
    {
        // Inactive lines are skipped, so a deselected hero's line is not redrawn.
        if (moveLine && moveLine.isActiveAndEnabled)
        {
            if (_moveTarget != null)
            {
                //求角度
                float dly = _moveTarget.transform.localPosition.y - transform.localPosition.y;
                float dlx = _moveTarget.transform.localPosition.x - transform.localPosition.x;
                float iRadian = Mathf.Atan2(dly, dlx);
                // Stretches the line to the distance to the target unit (truncated to int) and
                // rotates it to the bearing in degrees.
                moveLine.width = (int)(Vector2.Distance(_moveTarget.transform.localPosition, transform.localPosition));
                moveLine.transform.rotation = Quaternion.Euler(0, 0, (360 / (2 * Mathf.PI)) * iRadian);
            }
            else if (targetMovie != null)
            {
                //求角度
                float dly = transform.localPosition.y - targetMovie.transform.localPosition.y;
                float dlx = transform.localPosition.x - targetMovie.transform.localPosition.x;
                float iRadian = Mathf.Atan2(dly, dlx);

                moveLine.width = (int)(Vector2.Distance(targetMovie.transform.localPosition, transform.localPosition));
                moveLine.transform.rotation = Quaternion.Euler(0, 0, (360 / (2 * Mathf.PI)) * iRadian);
            }
        }
    }

    /**
     * 聊天选中
     */
    public void chooseAndTalk()
    {
        // The chat circle is created once and only reactivated afterwards; the map then pans to
        // this unit over 1.3 s.
        if (talkMovie == null)
        {
            GameObject circle = LoadRes.loadRes("BattleChatCircle");
            talkMovie = NGUITools.AddChild(this.gameObject, circle);
        }
        else
        {
            talkMovie.gameObject.SetActive(true);
        }
        Battle.Instance.mapMoveTo(transform.localPosition, 1.3f);
    }

    public void cancelTalk()
    {
        if (talkMovie)
            talkMovie.gameObject.SetActive(false);
    }

    public void readyDead(Rig __sendRig)
    {
        // Death runs as a coroutine so it can wait for this unit's own volleys to finish.
        StartCoroutine(rigDead(__sendRig));
    }

    IEnumerator rigDead(Rig __sendRig)
    {
        // Polls every 0.5 s while volleys are in flight, so fire coroutines finish with this rig
        // as a valid sender.
        while (_fireWaitNum > 0)
        {
            yield return new WaitForSeconds(0.5f);
        }
        try
        {
            GameObject g = null;
            // Heroes get the larger explosion and a vertical camera shake; other units get a
            // smaller explosion and a lighter shake.
            if (_isHero)
            {
                g = Resources.Load("Bomb_101")as GameObject;
                iTween.ShakePosition(Battle.Instance.mainCamera.gameObject, iTween.Hash("x", 0f, "y", 0.04f, "time", 0.8f, "onComplete", "cameraShakeOver", "onCompleteTarget", Battle.Instance.gameObject));
            }
            else
            {
                g = Resources.Load("Bomb_102") as GameObject;
                iTween.ShakePosition(Battle.Instance.mainCamera.gameObject, iTween.Hash("x", 0.005f, "y", 0.005f, "time", 0.5f, "onComplete", "cameraShakeOver", "onCompleteTarget", Battle.Instance.gameObject));
            }

            Bomb bomb = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, g).AddComponent<Bomb>();
            bomb.transform.localPosition = this.transform.localPosition;
            SoundAction.PlayAudio("bomb_100", bomb.transform);
            clearLine();
            cancelChoose();

            if (_isHero)
            {
                if (heroHead)
                {
                    this._nowHp = 0;
                    heroHead.changeHp(0);
                    heroHead.isEnabled(false);
                    heroHead.hideSkill();
                    heroHead.StopAllCoroutines();//停止所有协同程序
                }
                // Kills every follower and summon. Index 0 is removed each pass, so null entries
                // and followers that already removed themselves cannot stall the loop.
                while(_formationArmyList.Count > 0)
                {
                    Rig __rig = _formationArmyList[0];
                    if (__rig != null)
                    {
                        __rig.readyDead(__sendRig);
                        _formationArmyList.Remove(__rig);
                    }
                    else
                    {
                        _formationArmyList.RemoveAt(0);
                    }
                }
                while(_callArmyList.Count > 0)
                {
                    Rig __rig = _callArmyList[0];
                    if(__rig != null)
                    {
                        __rig.readyDead(__sendRig);
                        _callArmyList.Remove(__rig);
                    }
                    else
                    {
                        _callArmyList.RemoveAt(0);
                    }
                }

                // If the killer was steering toward this hero, its move line is cleared.
                if (__sendRig && __sendRig._moveTarget == this)
                {
                    __sendRig.clearLine();
                }
            }
            else
            {
                //移除本体对团对的认知
                if (_teamId > 0)
                {
                    // Followers and summons remove themselves from the lists of their leader,
                    // looked up by team id.
                    Rig hero = Battle.Instance.selectRig(_teamId);
                    if (hero && hero._formationArmyList.Contains(this))
                    {

                        hero._formationArmyList.Remove(this);
                    }
                }
                if (_callTeamId > 0)
                {
                    Rig hero = Battle.Instance.selectRig(_callTeamId);
                    if (hero && hero._callArmyList.Contains(this))
                    {
                        hero._callArmyList.Remove(this);
                    }
                }
            }
            if (Battle.Instance.enemyRigList.Contains(this))
            {
                Battle.Instance.enemyRigList.Remove(this);
            }
            else if (Battle.Instance.myRigList.Contains(this))
            {
                Battle.Instance.myRigList.Remove(this);
            }
            // The unit leaves every Battle list before checkIsBattleOver runs, so the check counts
            // only the units that remain.
            Battle.Instance.allRigList.Remove(this);

            checkIsBattleOver(__sendRig);
            // Destroy takes effect at the end of the frame. The minimap icon is a separate object
            // and is destroyed explicitly.
            Destroy(this.gameObject);
            if (miniIcon)
            {
                Destroy(miniIcon.gameObject);
            }
            StopAllCoroutines();//停止所有协同程序
        }
        catch(Exception _e)
        {
            
            StopAllCoroutines();//停止所有协同程序
            BuglyAgent.ReportException(_e, "rigDead");
        }
    }

    void checkIsBattleOver(Rig __sendRig)
    {
        bool isBattleOver = false;
        // In battle types 5 and 10 the battle ends when all remaining units share one camp, or
        // when none remain.
        if (Battle.Instance.battleType == 5 || Battle.Instance.battleType == 10)
        {
            long isKnowSide = 0;
            bool isSideKnown = false;
            isBattleOver = true;
            for (int i = 0; i < Battle.Instance.allRigList.Count; i++)
            {
                Rig __rig = Battle.Instance.allRigList[i];
                if (__rig)
                {
                    // The first rig sets the reference camp, whatever its value. A later rig
                    // from another camp ends the loop.
                    if (!isSideKnown)
                    {
                        isKnowSide = __rig._camps;
                        isSideKnown = true;
                    }
                    else if (__rig._camps != isKnowSide)
                    {
                        isBattleOver = false;
                        break;
                    }
                }
            }
        }
        else if (_isMainRig)
        {
            // A main rig's death ends the battle and kills every living unit of its camp. This rig
            // already left allRigList, so the list does not include it.
            isBattleOver = true;
            List<Rig> armyList = Battle.Instance.allRigList.FindAll(n => { return n._camps == this._camps && n._nowHp > 0; });
            for (int i = 0; i < armyList.Count; i++)
            {
                Rig __rig = armyList[i];
                if (__rig != null)
                {
                    __rig.readyDead(__sendRig);
                }
            }
        }
        else
        {
            // Otherwise the battle ends when camp 1 or camp 0 has no unit with HP above zero.
            List<Rig> heroRigList = Battle.Instance.allRigList.FindAll(n => { return n._camps == 1 && n._nowHp > 0; });
            List<Rig> armyRigList = Battle.Instance.allRigList.FindAll(n => { return n._camps == 0 && n._nowHp > 0; });

            if (armyRigList.Count == 0 || heroRigList.Count == 0)
            {
                isBattleOver = true;
            }
        }
        if (isBattleOver)
        {
            // The report is requested only when Common.openBattleType is 2.
            if (Common.openBattleType == 2)
            {
                Battle.Instance.battleOverGetReport();
            }
        }
        else
        {
            // If the battle goes on but myRigList holds no living unit, setIsLookViewBattle(true)
            // is called.
            bool isAllCallArmyDead = true;
            for(int i = 0; i < Battle.Instance.myRigList.Count; i++)
            {
                Rig _rig = Battle.Instance.myRigList[i];
                if(_rig && _rig._nowHp > 0)
                {
                    isAllCallArmyDead = false;
                    break;
                }
            }
            if(isAllCallArmyDead)
            {
                Battle.Instance.setIsLookViewBattle(true);
            }
        }
    }
    

    /**
     * 自动消失
     */
    public void autoDismiss(int __time)
    {
        // __time is in milliseconds, so 5000 dismisses the unit after 5 s.
        Invoke("dismissTimer", __time / 1000f);
    }

    void dismissTimer()
    {
        stopMove();
        GameObject g = LoadRes.loadRes("Eff_Send1");
        GameObject effect = NGUITools.AddChild(this.gameObject, g);
        SoundAction.PlayAudio("Send1_0", effect.transform);
        Destroy(effect.gameObject, 0.8f);
        Transform shipFire = transform.Find("rigSprite/shipFire");
        if (shipFire != null)
        {
            shipFire.gameObject.SetActive(false);
        }
        // Leaves its summoner's list and every Battle list. Unlike rigDead, it does not check for
        // the end of the battle.
        Rig callHero = Battle.Instance.selectRig(_callTeamId);
        if(callHero != null)
        {
            callHero._callArmyList.Remove(this);
        }
        if (Battle.Instance.enemyRigList.Contains(this))
        {
            Battle.Instance.enemyRigList.Remove(this);
        }
        else if(Battle.Instance.myRigList.Contains(this))
        {
            Battle.Instance.myRigList.Remove(this);
        }
        Battle.Instance.allRigList.Remove(this);

        //播放离开特效
        iTween.ScaleTo(base.gameObject, new Vector3(0, 0, 0), 0.85f);
        // The 0.85 s delay matches the shrink tween, so the object is removed once it has scaled
        // to zero.
        Destroy(this.gameObject, 0.85f);
        if (this.miniIcon)
        {
            Destroy(miniIcon.gameObject);
        }
        StopAllCoroutines();//停止所有协同程序
    }
}
