/*
 * Draws a pooled beam between a firing Rig and a target Rig and applies its damage in three hits.
 * moveTo sets the target and runs one FixedUpdate at once. Each physics step re-anchors the beam
 * at the sender's fire point, stretches its sprite to the distance and turns it toward the
 * target's fire point. Every 60th step a hit deals one third of the damage; after the third hit
 * the target may be killed and the beam returns to the pool through Cache.laserRecycle. If the
 * target is gone the beam is recycled with no damage; if only the sender is gone, each step
 * applies a hit instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class Laser : MonoBehaviour
{
    private UISprite _movie;

    /// <summary>
    /// 死后的炸裂图片
    /// </summary>
    public string _bombEffect = "Bomb2";

    /// <summary>
    /// 死后的炸裂音效
    /// </summary>
    public string _bombSound = "bomb_1";

    /// <summary>
    /// 资源名称
    /// </summary>
    public string _effectName;

    /// <summary>
    /// 发射者
    /// </summary>
    public Rig _sendHero;

    /// <summary>
    /// 攻击力
    /// </summary>
    public int _atk;

    /// <summary>
    /// 击中扣血数量
    /// </summary>
    public float _hitHp;

    /// <summary>
    /// 击中扣盾数量
    /// </summary>
    public int _hitShield;

    /// <summary>
    /// 自己索引
    /// </summary>
    public int _sendPosition;

    /// <summary>
    /// 当前击中次数
    /// </summary>
    private int _nowHitCount;

    /// <summary>
    /// 目标
    /// </summary>
    public Rig _target;

    /// <summary>
    /// 目标点
    /// </summary>
    private Vector2 _targetVec;

    /// <summary>
    /// 目标索引
    /// </summary>
    public int _targetPosition;

    /// <summary>
    /// 目标
    /// </summary>
    public Missile _targetMissile;

    /// <summary>
    /// 目标
    /// </summary>
    public List<HitRig> _targetList;


    private Vector2 _myPointVec = new Vector2(0, 0);

    /// <summary>
    /// 弧度值
    /// </summary>
    private float _radian;

    /// <summary>
    /// Counts physics steps since initData; at a 0.02 s step, 60 steps, and so one hit, come every
    /// 1.2 s.
    /// </summary>
    private int _timeNum;

    /// <summary>
    /// 死亡
    /// </summary>
    public bool _isKill;

    /// <summary>
    /// 最大击中次数
    /// </summary>
    private int _maxHitCount = 3;

    
    // Use this for initialization
    void Awake ()
    {
        _movie = transform.Find("movie").GetComponent<UISprite>();
    }

    void Start()
    {
        _nowHitCount = 0;
    }
    
    /// <summary>
    /// Resets the state for reuse from the pool. The sender, damage values, positions and _isKill
    /// are not cleared, so the caller must set them before moveTo.
    /// </summary>
    public void initData()
    {
        _target = null;
        _targetList = null;
        _nowHitCount = 0;
        _timeNum = 0;
    }

    /// <summary>
    /// 飞行
    /// </summary>
    public void moveTo(Rig thisTarget)
    {
        _myPointVec = _sendHero.transform.localPosition;
        _target = thisTarget;
        _targetVec = _target.transform.localPosition;

        FixedUpdate();
    }

    /// <summary>
    /// 固定更新频率
    /// </summary>
    void FixedUpdate()
    {
        // A destroyed Rig compares as false through Unity's object comparison, so this also
        // catches destroyed targets.
        if(_target == false)  //这个目标不存在
        {
            walkEnd();
            return;
        }

        //这个来源者不存在了
        if (_sendHero == false)  
        {
            // Each step without a sender applies one hit, so the beam finishes within three steps.
            fireHit();
            return;
        }


        _myPointVec = _sendHero.getFirePoint(_sendPosition);
        _targetVec = _target.getFirePoint(_targetPosition);

        float y = (_targetVec.y) - _myPointVec.y;
        float x = (_targetVec.x) - _myPointVec.x;
        _radian = Mathf.Atan2(y, x);

        int dis = (int)(Vector2.Distance(_myPointVec, _targetVec));
        _movie.width = dis;
        
        transform.localPosition = _myPointVec;
        _movie.transform.rotation = Quaternion.Euler(0f, 0f, 57.29578f * _radian);

        _timeNum += 1;
		if (_timeNum % 60 == 0)
		{
			fireHit ();
		}
    }

    /// <summary>
    /// 击中
    /// </summary>
    void fireHit()
    {
        _nowHitCount += 1;

        if (_target)
        {
            // Each hit deals a third of _hitHp. _hitShield / _maxHitCount is integer division, so
            // a shield value of 10 gives 3 per hit, 9 in all. Example: _hitHp 90 gives 30 per hit.
            _target._fireList[_targetPosition]._nowHp += (_hitHp / _maxHitCount);
            _target.changeHp(_hitHp / _maxHitCount, _hitShield / _maxHitCount);
        }
            

        if (_targetList != null)
        {
            for (int i = 0; i < _targetList.Count; i++)
            {
                HitRig fs = _targetList[i];
                if (fs != null && fs._targetRig != null)
                {
                    fs._targetRig.changeHp(_hitHp / _maxHitCount, _hitShield / _maxHitCount);
                    // Secondary targets are only made to die on the final hit, and only when their
                    // own _isKill is set.
                    if (fs._isKill && _nowHitCount >= _maxHitCount)
                    {
                        fs._targetRig.readyDead(_sendHero);
                    }
                }
            }
        }
        

        if (_nowHitCount >= _maxHitCount)
        {
            if (_isKill)  //击杀
            {
                _target.readyDead(_sendHero);
            }
            walkEnd();  //消失
        }       
    }

    /// <summary>
    /// 移动完成
    /// </summary>
    void walkEnd()
    {
        Cache.laserRecycle(this);
    }
}
