/*
 * Loops the child "movie" animation if one exists. When bound, it copies the target's world
 * position every frame and hides itself once the target is gone.
 */
using UnityEngine;
using LitJson;


public class FrameMovie : MonoBehaviour {
	public bool _isLoop;//播放完成循环
	public Rig _target;//跟踪角色
	public bool _isBindTarget;//绑定
	public UISpriteAnimation _movie;

	void Awake() {
		if(transform.Find("movie") != null) {
			_movie = transform.Find("movie").GetComponent<UISpriteAnimation>();
		}
	}
	void Start () {
		if(_movie) {
			_movie.loop = true;
			_movie.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(_isBindTarget) {
			if(_target) {
				transform.position = _target.transform.position;
			}
			else {
				// Deactivated, not destroyed, so Update stops running until something re-enables
				// it.
				gameObject.SetActive(false);
			}
		}
	}
}
