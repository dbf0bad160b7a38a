/*
 * Plays a one-shot sprite animation, following a fire point on a target Rig each frame, and hands
 * itself back to Cache when the animation stops.
 */
using UnityEngine;

public class BombFrame : MonoBehaviour
{
    public UISpriteAnimation _movie;
    public Rig _target;
    public int _position=0;
    public string _effectName;

    void Awake()
    {
        _movie = transform.Find("movie").GetComponent<UISpriteAnimation>();
    }

    // Use this for initialization
    void Start()
    {
        _movie.loop = false;
        _movie.ResetToBeginning();
        _movie.Play();

    }

    // Update is called once per frame
    void Update()
    {
        // Following is skipped when there is no target or _position is below 0.
        if (_target && _position > -1)
        {
            transform.localPosition = _target.getFirePoint(_position);
        }

        if (!_movie.isPlaying)
        {
            recycle();
        }
    }

    /// <summary>
    /// Fields are reset before the instance goes back to the pool so a reused frame starts clean.
    /// </summary>
    private void recycle()
    {
        _movie.ResetToBeginning();
        _target = null;
        _position = 0;
        Cache.bombFrameRecycle(this); 
        
    }
}
