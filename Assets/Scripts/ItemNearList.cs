/*
 * Shows one entry in a list of nearby map objects. initData copies a MapItem's id, sort, level and
 * travel time, then picks the title colour and image. It fits the image into a 100×100 box and
 * shows the travel time only for items in the player's own area. Pressing info stores the item as
 * Common.nowMapItem and opens the user info window. Pressing look asks the map to move to the item
 * and closes the near-map window if the move succeeds.
 */
using UnityEngine;

public class ItemNearList : MonoBehaviour
{
	private MapItem _mapItem;
	public long _id;
	public int _sortId;
	public int _lv;
	public int _useTime;

	private UILabel userTitle;

	private UITexture resImg;
	private UILabel userName;
	private UILabel userLv;
	private UILabel useTime;
	private UILabel userLeagueName;
	private UIButton infoBt;
	private UIButton lookBt;

	void Awake ()
	{
		userTitle = transform.Find ("userTitle").GetComponent<UILabel> ();
		userLeagueName = transform.Find ("userLeagueName").GetComponent<UILabel> ();
		resImg = transform.Find ("resImg").GetComponent<UITexture> ();
		userName = transform.Find ("userName").GetComponent<UILabel> ();
		userLv = transform.Find ("userLv").GetComponent<UILabel> ();
		useTime = transform.Find ("useTime").GetComponent<UILabel> ();
		infoBt = transform.Find ("infoBt").GetComponent<UIButton> ();
		lookBt = transform.Find ("lookBt").GetComponent<UIButton> ();
	}
	
	void Start ()
	{
		// onPress fires on both press and release, and each handler returns when s is false, so it
		// acts once, on press down.
		UIEventListener.Get (infoBt.gameObject).onPress = viewInfo;
		UIEventListener.Get (lookBt.gameObject).onPress = goLocation;
	}

	public void initData (MapItem __mapItem)
	{
		_mapItem = __mapItem;
		_id = _mapItem._id;
		_sortId = _mapItem._sortId;
		_lv = _mapItem._lv;
		_useTime = _mapItem._useTime;

		// Sort ids 12, 13 and 14 hide the info button. Nothing here shows it again, so a reused
		// entry keeps it hidden.
		if (_sortId == 14 || _sortId == 12 || _sortId == 13) {
			infoBt.gameObject.SetActive (false);
		}

		userLeagueName.text = __mapItem._leagueName;
		userTitle.text = map_sort_config.GetObj ((sbyte)_mapItem._sortId).Name;
		if (_sortId == 8) {
			userTitle.color = ColorType.GreenColor;
		} else if (_sortId == 21) {
			userTitle.color = ColorType.YellowColor;
		} else {
			userTitle.color = ColorType.NoColor;
		}

		// Sort 7 always uses a fixed texture instead of the item's _pic.
		if (__mapItem._sortId == 7) {
			resImg.mainTexture = (Texture2D)Resources.Load ("shipTeam3_1");
		} else {
			resImg.mainTexture = (Texture2D)Resources.Load (__mapItem._pic);
		}
		int wi = resImg.mainTexture.width;
		int hi = resImg.mainTexture.height;
		float per = 1;
		float per2 = 1;
		float per3 = 1;
		// The scale is the smaller of the two ratios, which keeps the aspect. Example: 200×50
		// gives ratios 0.5 and 1, so the image becomes 100×25; textures within 100 keep their
		// native size.
		if (wi > 100) {
			per = 100f / wi;
		}
		if (hi > 100) {
			per2 = 100f / hi;
		}
		per3 = per > per2 ? per2 : per;
		resImg.width = (int)(wi * per3);
		resImg.height = (int)(hi * per3);

		userName.text = _mapItem._name;
		userLv.text = "Lv." + _mapItem._lv;
		// The level label is shown only for sort 1.
		userLv.gameObject.SetActive (_mapItem._sortId == 1);

		// Travel time is shown only when the item is in the player's own map area; otherwise a
		// fixed localized text is used.
		if (Common.userVo.my_area_id == _mapItem.dataVo.map_area_id) {
			useTime.text = _useTime.ToString ();
		} else {
			useTime.text = IncClass.Inter (1617);
		}
	}

	void viewInfo (GameObject go, bool s)
	{
		if (!s) {
			return;
		}
		SoundAction.PlayUISound ("buttonAll");

		Common.nowMapItem = _mapItem;
		Main.Instance.OpenWindow ("UserInfoWin");
	}

	void goLocation (GameObject go, bool s)
	{
		if (!s) {
			return;
		}
		SoundAction.PlayUISound ("buttonAll");

		if (Map.Instance && Map.Instance.moveToTarget (_id, _sortId, false)) {
			NearMapWin.Instance.closeWin ();
		}
	}
}
