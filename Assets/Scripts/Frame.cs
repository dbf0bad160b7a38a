/*
 * Plays the assigned sprite animation once, with its optional sound, and destroys the object when
 * playback stops.
 */
using UnityEngine;

public class Frame : MonoBehaviour {
	public UISpriteAnimation _movie;
	public string _effectName;
	public string _sound;
	void Start () {
		_movie.loop = false;
		_movie.Play();
		if(_sound != null && _sound != string.Empty) {
			SoundAction.PlayAudio(_sound, transform);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!_movie.isPlaying) {
			recycle();
		}
	}

	void recycle() {
        // Rewinds the animation before the object is destroyed.
        _movie.ResetToBeginning();
		Destroy(gameObject);
	}
}
