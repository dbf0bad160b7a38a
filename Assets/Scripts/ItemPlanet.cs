/*
 * Shows one planet on a map. Start sets _pic as the button sprite and sizes it to the atlas
 * sprite's native width and height, so _pic must be set before Start runs; it also hides both
 * battle markers. Other code then toggles those markers and the league badge through the public
 * show methods.
 */
using UnityEngine;

public class ItemPlanet : MonoBehaviour
{
	public long _planetId;
	public string _pic;
	public bool _isOpen;
	
	public UIButton planetImg;
	private UISprite comeBattleImg;
	private UISprite startBattleImg;
	private UISprite leagueImg;
	
	void Awake ()
	{
		planetImg = transform.Find ("planetImg").GetComponent<UIButton> ();
		comeBattleImg = transform.Find ("comeBattleImg").GetComponent<UISprite> ();
		startBattleImg = transform.Find ("startBattleImg").GetComponent<UISprite> ();
		leagueImg = transform.Find ("leagueImg").GetComponent<UISprite> ();
	}
	
	void Start ()
	{
		planetImg.normalSprite = _pic;
		UISprite planetImgSprite=planetImg.GetComponent<UISprite>();
		planetImgSprite.width=planetImgSprite.GetAtlasSprite().width;
		planetImgSprite.height=planetImgSprite.GetAtlasSprite().height;
		comeBattleImg.gameObject.SetActive (false);
		startBattleImg.gameObject.SetActive (false);
	}

	public void showHideLeagueImg (int __leagueIconId)
	{
		// Both branches build "league" plus the id: 0 gives league0 and 3 gives league3. There is
		// no range check, so the atlas needs a sprite for every id passed in.
		if (__leagueIconId == 0) {
			leagueImg.spriteName = "league0";
		} else {
			leagueImg.spriteName = "league" + __leagueIconId;
		}
	}

	public void showHideComeBattleImg (bool __isBattle)
	{
		if (__isBattle) {
			comeBattleImg.gameObject.SetActive (true);
		} else {
			comeBattleImg.gameObject.SetActive (false);
		}
	}

	public void showHideStartBattleImg (bool __isWar)
	{
		if (__isWar) {
			startBattleImg.gameObject.SetActive (true);
		} else {
			startBattleImg.gameObject.SetActive (false);
		}
	}
}
