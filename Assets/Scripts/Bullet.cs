/*
 * Flies a pooled projectile toward either a Rig fire point or a Missile, then resolves the hit
 * where it lands. moveTo and moveToMissile store the target position and call dirSpeed, which
 * turns the sprite and sets a per-step velocity, spreading the angle wide on a miss. FixedUpdate
 * calls onMove, which re-aims at a live target, advances one step, and calls walkEnd once the
 * bullet stops closing in, or after 80 steps on a miss. walkEnd spawns the explosion and sound,
 * applies hp and shield changes to the main target and the area-of-effect list, and hands the
 * bullet to Cache.bulletRecycle; initData clears the targets and flags between uses.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


//子弹类 子弹飞行 -原生
public class Bullet : MonoBehaviour {
	public GameObject _movie;//子弹影片
	public string _effectName;//子弹名称
	public Rig _sendHero;//发射机主
	public int _atk;//子弹攻击力
	public float _hitHp;//子弹命中后变化血量值
	public int _hitShield;//子弹命中后变化护盾值
	public Rig _target;//子弹目标英雄
	private Vector2 _targetVec;//子弹目标位置
	public int _targetPosition;//目标英雄位置
	public Missile _targetMissile;//子弹目标导弹
	public List<HitRig> _targetList;//群体打击目标列表

	private float _radian;//子弹弧度
	private float _distance;//子弹距离计算值
	private bool _isMiss;//赞不命中
	public int _holdTime;//停留时长
	private float _xSpeed;//X方向速度
	private float _ySpeed;//Y方向速度

	private float _xAngle;//角度
	private float _yAngle;//角度

	public string _bombEffect = string.Empty;//爆炸效果
	public string _bombSound = string.Empty;//爆炸声效
	public int _maxHitCount = 1;//子弹最大打击单位数量

	public float _speed = 10;//子弹飞行速度
	public bool _isWalk;//开始飞行
	public bool _isKill;//击毁目标

	private float _maxTime;//子弹最大存在秒早

	/// <summary>
	/// Local coordinates, the same space as _targetVec and the fire points.
	/// </summary>
	public Vector2 _myPointVec = new Vector2(0, 0);//子弹当前坐标

	void Awake() {
		_movie = transform.Find("movie").gameObject;
	}
	// Use this for initialization
	void Start () {
	
	}

	//子弹初始化
	public void initData() {
		_target = null;//清空目标
		_targetMissile = null;//清空目标
		_targetList = null;//清空AOE攻击目标

		_isMiss = false;
		_isKill = false;

		// Resetting the step counter makes the miss timeout in onMove count from this flight.
		_maxTime = 0;
	}

	//子弹向目标位置移动
	public void moveTo(Rig thisTarget,int targetPosition, bool isMiss) {
		_targetPosition = targetPosition;//坐标
		_isMiss = isMiss;//是否命中
		// The aim point is read even on a miss, but with _target left null onMove stops
		// re-tracking it and walkEnd deals no direct damage.
		_targetVec	= thisTarget.getFirePoint(_targetPosition);////目标位置坐标
		if(!_isMiss) {
			_target = thisTarget;
		}
		else {
			_target = null;
		}
		shotBullet();
	}
	//子弹向导弹发射
	public void moveToMissile(Missile targetMissile) {
		_targetMissile = targetMissile;
		_targetVec = _targetMissile.transform.localPosition;
		shotBullet();
	}

	void shotBullet() {
		dirSpeed();//计算方向速度
	}


	//计算方向 速度
	void dirSpeed() {
		float numY = _targetVec.y - _myPointVec.y;
		float numX = _targetVec.x - _myPointVec.x;
		// Squared distance; onMove compares it with another squared distance, so no square root is
		// needed.
		_distance = numY * numY + numX * numX;//距离计算值
		_radian = Mathf.Atan2(numY, numX);
		if(_isMiss) {
			int cs = Random.Range(0,2);
			if(cs == 0) {
				// Random.Range(0,2) on ints gives 0 or 1, picking the side; the miss is pushed
				// 0.08 to 0.2 radians off the true line.
				_radian = Random.Range(_radian - 0.2f, _radian - 0.08f);				
			}
			else {
				_radian = Random.Range(_radian + 0.08f, _radian + 0.2f);	
			}
		}
		else {
			_radian = Random.Range(_radian - 0.02f, _radian + 0.02f);//当前角度			
		}
		
		// 57.29578 converts radians to degrees.
		_movie.transform.rotation = Quaternion.Euler(0, 0, 57.29578f * _radian);

		_xAngle = Mathf.Cos(_radian);//角度
		_yAngle = Mathf.Sin(_radian);//角度

		// Velocity is in units per FixedUpdate step; e.g. speed 10 at radian 0 gives x 10, y 0.
		_xSpeed = _speed * _xAngle;
		_ySpeed = _speed * _yAngle;

		_isWalk = true;
	}


	void FixedUpdate()
	{
		onMove();
	}

	//移动
	public void onMove() {
		// Counts physics steps, not seconds.
		_maxTime ++;//子弹存活时间
		_myPointVec = transform.localPosition;
		if(_targetMissile) {//跟踪移动
			_targetVec = _targetMissile.transform.localPosition;

				// Re-aiming also resets _distance from the pre-move position, so the check below
				// measures progress made in this step.
				dirSpeed();

		}
		else if(!_isMiss && _target){
			_targetVec = _target.getFirePoint(_targetPosition);

				dirSpeed();
		}
		
		_myPointVec.Set(_myPointVec.x + _xSpeed, _myPointVec.y + _ySpeed);
		
		transform.localPosition = _myPointVec;
		
		float numY  = _targetVec.y - _myPointVec.y;
		float numX  = _targetVec.x - _myPointVec.x;
		
		float num   = numY *numY + numX * numX;
		
		if(_isMiss) {
			if(_maxTime > 80) {
				walkEnd();
			}
		}
		else {
			// Flight goes on while the stored squared distance beats the new one by more than
			// _speed; e.g. 400 against 100 + 10 keeps flying and stores 100. Overshooting or
			// stalling ends it.
			if(_distance > num + _speed){
				_distance = num;
			}
			else{
				walkEnd();//飞行结束
			}
		}
		
		
	}
	
	//飞行结
	public void walkEnd(){
		if(_targetMissile) {
			BombFrame bf = Cache.addBombFrame(_bombEffect);
			// Missile hits are placed at the target point only; the missile is told it was hit
			// only when _isKill is set.
			bf._position = -1;
			bf.transform.localPosition = _targetVec;
			SoundAction.PlayAudio(_bombSound, bf.transform);
			if(_isKill) {
				_targetMissile.walkEnd();//设置导弹飞行成功
			}
		}
		else {
			if(!_isMiss) {
                // Takes the number after the first '_' in _bombEffect; without that part, the
                // indexing or int.Parse throws. Values above 100 load a fresh prefab with Bomb;
                // the rest reuse a cached BombFrame.
                int zlo = int.Parse(_bombEffect.Split('_')[1]);
                if (zlo > 100)
                {                        
                    GameObject _bombFrame = LoadRes.loadRes(_bombEffect);//加载爆炸效果                        
                    GameObject bombFrameBox = NGUITools.AddChild(Battle.Instance.effectLayer.gameObject, _bombFrame);
                    Bomb bb = bombFrameBox.AddComponent<Bomb>();
                    bb.transform.localPosition = _targetVec;
                }
                else
                {
                    BombFrame bf = Cache.addBombFrame(_bombEffect);//缓存爆炸效果
                    if (_target)
                    {
                        //爆炸影片绑定到英雄
                        bf._position = _targetPosition;
                        bf._target = _target;
                    }
                    else
                    {
                        //爆炸影片单独播放
                        bf.transform.localPosition = _targetVec;
                    }
                }
                //爆炸声音
                SoundAction.PlayAudio(_bombSound, transform);
                if (_target)
                {
                    // The fire-point entry's _nowHp is updated directly, and changeHp also
                    // receives the same value along with the shield change.
                    _target._fireList[_targetPosition]._nowHp += _hitHp;//计算子弹攻击一次后的开火器纯血量
                    _target.changeHp(_hitHp, _hitShield);//血量变化值
                    if (_isKill) {
                        _target.readyDead(_sendHero);
                    }
                }
			}
			// The area list sits outside the miss check, so it is applied even when the main shot
			// misses; null entries and destroyed rigs are skipped.
			if(_targetList != null) {
				for (int i = 0; i < _targetList.Count; i++)
				{
					HitRig h = _targetList[i];
					if(h != null) {
						if(h._targetRig) {
							h._targetRig.changeHp(_hitHp, _hitShield);
							if(h._isKill) {
								h._targetRig.readyDead(_sendHero);
							}
						}
					}
				}
			}
		}
		
		Cache.bulletRecycle(this);
	}
}
