/*
 * Pulls a target Rig toward a sender Rig while drawing a beam between them. initData stops the
 * target, works out a per-frame step, shakes the target's movie and schedules the object's
 * destruction after 4 s. Each Update, while both Rigs exist, stops the target again, stretches and
 * turns the beam, and moves the target toward the sender while they are more than 100 units apart.
 */
using UnityEngine;

/// <summary>
/// 激光移动
/// </summary>
public class LaserMovie : MonoBehaviour
{
    private UISprite _movie;

    private Rig _target;

    private Rig _sendHero;

    private Vector2 _myPointVec;

    private Vector2 _targetVec;

    /// <summary>
    /// 弧度值
    /// </summary>
    private float _radian;

    /// <summary>
    /// 是否移动中
    /// </summary>
    private bool _isWalk;

    /// <summary>
    /// 移动速度
    /// </summary>
    private float _speed = -1;

    void Awake ()
    {
        _movie = transform.Find("effImg").GetComponent<UISprite>();
    }

    public void initData(Rig __from, Rig __to, float __time)
    {
        _sendHero = __from;
        _target = __to;
        _target.stopMove();
        _isWalk = true;
        // Time.deltaTime is read only once, here. Example: distance 400, deltaTime 0.02 and __time
        // 2 give 400 * 0.02 * 0.5 / 2 = 2 units per frame.
        _speed = Vector2.Distance(__from.transform.localPosition, __to.transform.localPosition) * Time.deltaTime * 0.5f / __time;

        // The object is destroyed after 4 s whether or not the pull has finished.
        Destroy(gameObject, 4.0f);

        iTween.ShakePosition(_target.movie.gameObject, iTween.Hash("x", 2f, "y", 2f, "time", __time, "isLocal", true));
    }
	
	void Update ()
    {
        if (_isWalk == false)
            return;

        if(_target == false)
        {
            Destroy(gameObject);
            return;
        }

        if (_sendHero == false)
        {
            Destroy(gameObject);
            return;
        }

        // Called every frame, not only in initData, so the target's own movement stays stopped
        // while it is pulled.
        _target.stopMove();

        _myPointVec = _sendHero.transform.localPosition;
        _targetVec = _target.transform.localPosition;

        float y = (_targetVec.y) - _myPointVec.y;
        float x = (_targetVec.x) - _myPointVec.x;
        _radian = Mathf.Atan2(y, x);

        int dis = (int)(Vector2.Distance(_myPointVec, _targetVec));
        _movie.width = dis;
        _movie.transform.rotation = Quaternion.Euler(0f, 0f, 57.29578f * _radian);

        // The pull stops once the Rigs are within 100 units, but the beam keeps updating.
        if (dis > 100)
        {
            onMove();
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    private void onMove()
    {
        float cos = Mathf.Cos(_radian);
        float sin = Mathf.Sin(_radian);

        // The angle points from the sender to the target, so negating the step moves the target
        // back toward the sender.
        float x = -_speed * cos;
        float y = -_speed * sin;

        _target.transform.localPosition = new Vector2(_target.transform.localPosition.x + x, _target.transform.localPosition.y + y);
    }
}
