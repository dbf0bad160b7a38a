/*
 * Shows a floating HP change above a rig and then animates it away. initData adds each amount to
 * the total still on screen and colours it. Later calls restart a 0.6 s delay, after which
 * hpMovieTimer fades and moves the label for 1.5 s, and movieEnd hides it and clears the total.
 */
using UnityEngine;

public class RigCostHp : MonoBehaviour {
	public Rig _rig;
	public int _preShowHp=0;
	public bool _isAlphaMovie;
	UILabel num;
	void Awake() {
		num = transform.Find ("num").GetComponent<UILabel>();
		transform.localPosition = new Vector2 (0, 50);
	}
	public void setInit(){
		gameObject.SetActive (true);
		transform.localPosition = new Vector2 (0, 50);
	}
	public void initData(int __num){
		TweenAlpha.Begin (gameObject, 0, 1, 0);
		// Totals accumulate: with -30 shown, initData(-20) displays -50. A total of zero leaves
		// the old text in place.
		__num = __num + _preShowHp;
		if (__num<0) {
			if (_rig._camps == Battle.Instance.userCamps) {
				num.text ="[FF2525]"+ __num + "[-]";
			} else {
				num.text = __num.ToString();
			}
		}else if (__num>0) {
			num.text = "[46C714]"+ __num + "[-]";
		}
		if (_preShowHp==0) {
			iTween.MoveTo (gameObject, Data.rigCostHpMovie1);
		} else {
			readyHpMovie();
		}
		_preShowHp = __num;
	}
	void readyHpMovie(){
		CancelInvoke ("hpMovieTimer");
		Invoke ("hpMovieTimer",0.6f);
	}

	void hpMovieTimer(){
		_isAlphaMovie = true;
		TweenAlpha.Begin (gameObject,1.5f, 0, 0);
		iTween.MoveTo (gameObject, Data.rigCostHpMovie2);
		CancelInvoke ("movieEnd");
		Invoke ("movieEnd",1.5f);
	}
	void movieEnd(){
		_isAlphaMovie = false;
		_preShowHp = 0;
		gameObject.SetActive (false);
	}
}
