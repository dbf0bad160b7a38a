using UnityEngine;

/// <summary>
/// All fields are plain and mutable with no bounds checks, so _nowFireNum can pass _fireNum and
/// _nowCoolTime can pass _coolTime unless callers prevent it.
/// </summary>
public class FirePoint
{
	public GameObject  _firePoint;

	public bool _isFire;		//是否能发射
	public int _position;		//方位
	public Vector3 _point;		//原始位置
	public float _nowHp;
	
	public string _effectName;	//发射出来的特效
	public string _soundEffect;	//发射出来的音效
	
	public string _bombEffect;
	public string _bombSound;

	public int _fireNum;		//能发射子弹的数量
	public int _nowFireNum;		//已发射的子弹数量
	public float _fireTime;		//能发射的时间
	public float _fireSpeed;	//攻击间隔时间
	
	public int _weaponType;		//武器类型

	public int _coolTime;		//技能冷却时间
	public int _nowCoolTime;	//已冷却的时间
	public int _holdTime;		//技能持续时间
	public string _holdSound;	//技能音效

	public int _skillId;		//技能类型
	public string _skillPic;    //技能图片资源
	public int _skillNum;		//使用技能次数
}
