/*
 * Shows a short-lived purchase popup: a multiplier sprite from _num, a resource icon picked by
 * _goodsSortId, and the amount. It destroys itself 1.5 seconds after Start.
 */
using UnityEngine;

public class BuyResEffect : MonoBehaviour {
	public int _num;
	public int _goodsSortId;
	public int _resNum;
	private UISprite multipleImg;
	private UILabel resNumLab;
	private UISprite resImg;
	// Use this for initialization
	private void Awake() {
		multipleImg = transform.Find("multipleImg").GetComponent<UISprite>();
		resNumLab = transform.Find("resNumLab").GetComponent<UILabel>();
		resImg = transform.Find("resImg").GetComponent<UISprite>();
	}
	void Start () {
		multipleImg.spriteName = "multipleImg" + _num;
		// Sort ids 4, 9 and 8 map to icons 2, 4 and 3; any other id keeps the prefab's icon.
		if(_goodsSortId == 4) {
			resImg.spriteName = "ResourcesIcon2";
		}
		else if(_goodsSortId == 9) {
			resImg.spriteName = "ResourcesIcon4";
		}
		else if(_goodsSortId == 8) {
			resImg.spriteName = "ResourcesIcon3";
		}
		resNumLab.text = _resNum.ToString();
		Destroy(gameObject, 1.5f);
	}
}
