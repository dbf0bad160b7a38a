/*
 * Flies a projectile from the sender's fire point toward one fire point on a target rig, then
 * spawns an explosion and applies damage. moveTo sets the start point and a jittered heading and
 * starts the flight. FixedUpdate then calls onMove every physics step: the missile slows, turns
 * toward the target at a limited rate until it lines up or 90 ticks pass, then locks on and speeds
 * up. walkEnd runs when the target is lost or reached, applies the hit and hands the missile back
 * to Cache. initData clears flight state so a pooled missile can be launched again.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

public class Missile : MonoBehaviour
{
    public int _maxHitCount = 1; //最大打击数量
    public GameObject _movie;
    private GameObject _effect;
    public bool _isKill;
    public bool _isBeHit;
    public string _effectName;
    public string _bombEffect = "Bomb1";
    public Rig _sendHero;
    public float _hitHp;
    public int _hitShield;
    public string _bombSound;
    public Rig _target;
    public List<HitRig> _targetList;

    public Vector2 _myPointVec = new Vector2(0, 0); //本体坐标

    private Vector2 _targetVec;

    public int _targetPosition;
    /// <summary>
    /// Base distance per fixed step in local units. Flight speed ramps from it, never drops below a
    /// third of it, is capped at 1.5 times it, and it also sets the arrival radius.
    /// </summary>
    public float _speed = 0.02f;
    public bool _isWalk;
    public int _sendPosition;
    public int _beHitSendPosition;
    private float _radian;
    private float _distance;

    //加速变量
    private float _speedAdd = 0.001f;
    /// <summary>
    /// Input to the cubic speed ramp. It grows 0.03 per tick while slowing and 0.02 per tick while
    /// speeding up, and carries over from one phase to the next.
    /// </summary>
    private float _speedAddNum = 0;

    //转向角速度
    private float _omega = 0.06f;

    private float _xSpeed = 0;
    private float _ySpeed = 0;
    private float _xAngle;
    private float _yAngle;
    private bool _isBeSight = false;
    /// <summary>
    /// Counts onMove ticks since launch; it drives the slow phase, the fast phase and the forced
    /// lock-on after 90 ticks.
    /// </summary>
    private int _maxTime;
    /// <summary>
    /// Set once the heading lines up with the target; after that the heading snaps to the exact
    /// bearing every tick.
    /// </summary>
    private bool _isAllowMove;
    private bool _isAdd;

    private void Awake()
    {
        _movie = transform.Find("movie").gameObject;
        if (_movie.transform.Find("effect") != null)
        {
            _effect = _movie.transform.Find("effect").gameObject;
        }
        else
        {
            Debug.Log(_sendHero._rigId);
        }
    }


    // Use this for initialization
    void Start()
    {
        _maxTime = 0;
        _speedAddNum = 0;
        _speedAdd = _speed;
        _effect.gameObject.SetActive(false);
    }

    private void FixedUpdate()
    {
        onMove();
    }

    public void initData()
    {
        // Must run before a pooled missile is reused, because moveTo resets none of the timers,
        // speeds or flags.
        _maxTime = 0;
        _speedAddNum = 0;
        _target = null;
        _targetList = null;
        _isBeHit = false;
        _isBeSight = false;
        _isKill = false;
        _isWalk = false;
        _isAllowMove = false;
        _isAdd = false;
        _speedAdd = _speed;
        _effect.gameObject.SetActive(false);
    }

    public void moveTo(Rig thisTarget, int targetPosition)
    {
        _target = thisTarget;
        _targetPosition = targetPosition;
        if (thisTarget == null || _sendHero == null)
        {
            walkEnd();
            return;
        }

        _myPointVec = _sendHero.getFirePoint(_sendPosition);
        _targetVec = thisTarget.getFirePoint(_targetPosition);

        float E = _targetVec.y - _myPointVec.y;
        float F = _targetVec.x - _myPointVec.x;
        // The heading starts at the true bearing plus up to 0.2 rad of random jitter either way,
        // which onMove's limited turning then curves out.
        _radian = Mathf.Atan2(E, F) + Random.Range(-0.2f, 0.2f);

        _isWalk = true;
    }

    public void onMove()
    {
        if (!_isWalk)
        {
            return;
        }

        _maxTime++;

        // For the first 59 ticks speed falls by 0.009·n³ as n rises 0.03 per tick, never below
        // _speed/3; with _speed 0.02 that floor is about 0.0067.
        if (_maxTime < 60)
        {
            _speedAddNum += 0.03f;
            _speedAdd -= 0.009f * _speedAddNum * _speedAddNum * _speedAddNum;
            if (_speedAdd < _speed / 3)
            {
                _speedAdd = _speed / 3;
            }
        }
        else
        {
            _isAdd = true;
            // Acceleration waits for both tick 60 and lock-on.
            if (_isAllowMove )
            {
                _speedAddNum += 0.02f;
                _speedAdd += 0.008f * _speedAddNum * _speedAddNum * _speedAddNum;
                _speedAdd = _speedAdd > _speed * 1.5f ? _speed * 1.5f : _speedAdd;
            }
        }

        if (_target)
        {
            // Calls the target's fireBeBullet once, on first coming within 400 units of it;
            // _isBeSight blocks repeats.
            if (_isBeHit && !_isBeSight)
            {
                if (Vector2.Distance(_myPointVec, (Vector2) _target.transform.localPosition) < 400)
                {
                    _target.fireBeBullet(_beHitSendPosition, this);
                    _isBeSight = true;
                }
            }

            //角度计算
            _myPointVec = transform.localPosition;
            _targetVec = _target.getFirePoint(_targetPosition);

            float E = _targetVec.y - _myPointVec.y;
            float F = _targetVec.x - _myPointVec.x;
            float thisDegree = Mathf.Atan2(E, F); //求ab向量弧度
            
            if (_isAllowMove)
            {
                _radian = Mathf.Atan2(E, F);
            }
            else
            {
                //二向量角度计算
                int add = 1;
                float vecA = Mathf.Atan2(E, F);
                float A = 57.29578f * vecA % 360;
                float B = 57.29578f * _radian % 360;
                float degreeSubtract = A - B;
                // The turn sign comes from the gap in degrees. With A 300 and B 10 the gap is 290,
                // which is at least 180, so add is -1 and the heading turns down through 0 rather
                // than the long way round.
                add = (A > B && degreeSubtract >= 180) || (A < B && degreeSubtract < 180) ? -1 : 1; //反向差值大值替换逻辑
                float absSubtract = Mathf.Abs(degreeSubtract);
                _radian += add * (_omega > absSubtract ? absSubtract : _omega);

                float radianRatio = Mathf.Abs(_radian / thisDegree);
                // Locks on when heading and bearing agree within 10% by ratio, or after 90 ticks
                // regardless.
                if ((radianRatio > 0.9f && radianRatio < 1.1f)||_maxTime>90)
                {
                    _isAllowMove = true;
                }
            }

            _xAngle = Mathf.Cos(_radian);
            _yAngle = Mathf.Sin(_radian);
            _xSpeed = _speedAdd * _xAngle;
            _ySpeed = _speedAdd * _yAngle;

            _movie.transform.rotation = Quaternion.Euler(0, 0, 57.29578f * _radian); //弧度转角度
        }
        else
        {
            walkEnd();
            return;
        }

        if (_isAllowMove && _isAdd)
        {
            _effect.gameObject.SetActive(true);
        }

        _myPointVec.Set(_myPointVec.x + _xSpeed, _myPointVec.y + _ySpeed);
        transform.localPosition = _myPointVec;
        //终点判断
        float dx = _targetVec.x - _myPointVec.x;
        float dy = _targetVec.y - _myPointVec.y;
        float x = dx * dx + dy * dy;
        // Arrival means being within _speed of the target fire point, compared squared so no
        // square root is needed.
        if (x < _speed * _speed)
        {
            walkEnd();
        }
    }

    public void walkEnd()
    {
        _isWalk = false;

        // Missiles flagged _isBeHit are recycled with no explosion and no damage.
        if (_isBeHit )
        {
            Cache.missileRecycle(this);
            return;
        }

        // The number after the first underscore picks the explosion kind: "Bomb_120" gives 120 and
        // loads a standalone Bomb prefab, while 100 or less takes a pooled BombFrame.
        int bombNum = int.Parse(_bombEffect.Split('_')[1]);
        if (bombNum > 100)
        {
            GameObject fragBombMc = LoadRes.loadRes(_bombEffect);
            Bomb bomb = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, fragBombMc).AddComponent<Bomb>();
            bomb.transform.localPosition = _targetVec;
            SoundAction.PlayAudio(_bombSound, bomb.transform);
        }
        else
        {
            BombFrame bombFrame = Cache.addBombFrame(_bombEffect);
            // With a live target the frame follows that fire slot; without one it stays at the
            // last target point, with position -1.
            if (_target)
            {
                bombFrame._target = _target;
                bombFrame._position = _targetPosition;
            }
            else
            {
                bombFrame._position = -1;
                bombFrame.transform.localPosition = _targetVec;
            }

            SoundAction.PlayAudio(_bombSound, bombFrame.transform);
        }

        if (_target)
        {
            // Damage goes both to the fire slot's _nowHp and to the rig as a whole; when _isKill
            // is set, readyDead also receives the sender.
            _target._fireList[_targetPosition]._nowHp += _hitHp;
            _target.changeHp(_hitHp, _hitShield);
            if (_isKill)
            {
                _target.readyDead(_sendHero);
            }
        }

        // Each extra target takes the same hp and shield change, and its own kill flag decides
        // whether readyDead is called.
        if (_targetList != null)
        {
            for (var i = 0; i < _targetList.Count; i++)
            {
                HitRig target = _targetList[i];
                if (target != null && target._targetRig != null)
                {
                    target._targetRig.changeHp(_hitHp, _hitShield);
                    if (target._isKill)
                    {
                        target._targetRig.readyDead(_sendHero);
                    }
                }
            }
        }

        // The missile is returned to Cache only after all damage has been applied.
        Cache.missileRecycle(this);
    }
}
