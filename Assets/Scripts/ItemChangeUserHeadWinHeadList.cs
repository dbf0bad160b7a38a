/*
 * Shows one selectable avatar in a head-picture grid and reports clicks to ChangeUserHeadWin.
 * Awake caches the overlay objects, hides the selected and in-use marks and wires the click.
 * initData sets the lock, new and in-use marks and the sprite, and choose toggles the selection
 * mark when the window asks.
 */
using UnityEngine;

public class ItemChangeUserHeadWinHeadList : MonoBehaviour
{
	public bool isAllow;	// 是否可用
	private UIButton headPic;
	private GameObject chooseImg;
	private GameObject lockImg;
	private GameObject newTip;
	private GameObject useImg;
	
	public user_head_pic_config dataVo;
	
	void Awake()
	{
		headPic = GetComponent<UIButton>();
		chooseImg = transform.Find("chooseImg").gameObject;
		lockImg = transform.Find("lockImg").gameObject;
		newTip = transform.Find("newTip").gameObject;
		useImg = transform.Find("useImg").gameObject;
		chooseImg.gameObject.SetActive (false);
		useImg.gameObject.SetActive (false);
		
		UIEventListener.Get(headPic.gameObject).onClick = clickChoose;
	}
	
	public void initData(user_head_pic_config __dataVo, bool __isAllow, bool __isNew)
	{
		dataVo = __dataVo;
		isAllow = __isAllow;
		
		// The config id is turned into text to match the stored picture value, so the in-use mark
		// shows only on an exact string match.
		useImg.gameObject.SetActive (dataVo.Id.ToString () == Common.userVo.user_pic); // 当前使用
		
		lockImg.gameObject.SetActive (!isAllow);
		
		headPic.defaultColor = (isAllow)? ColorType.NoColor : ColorType.WhiteGrayColor ;
		
		newTip.gameObject.SetActive (__isNew);
		
		// 武将头像
		if (dataVo.HeroId > 0) {
			// Entries with a HeroId above 0 take that hero's picture; all others use HeadPic as
			// the sprite name.
			headPic.normalSprite = hero_config.GetObj(dataVo.HeroId).Pic;
		} else {
			headPic.normalSprite = dataVo.HeadPic.ToString();
		}
	}
	
	// 选择
	private void clickChoose(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// Locked items are not filtered here; the window receives this item and can read isAllow
		// itself.
		ChangeUserHeadWin.Instance.chooseHead (this);
	}
	
	// 选中
	public void choose(bool __isChoose)
	{
		chooseImg.gameObject.SetActive (__isChoose);
	}
	
}
