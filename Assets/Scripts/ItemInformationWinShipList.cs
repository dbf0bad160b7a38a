/*
 * A row in the information window that lists one map entry with its owner's name, picture and
 * level. The look button moves the map to the entry's area, sort and id, then closes the window.
 * Clicking the row itself lets InformationWin select it, and choose shows or hides the highlight.
 */
using UnityEngine;

public class ItemInformationWinShipList : MonoBehaviour
{
	private UIButton lookBt;
	private UILabel shipInfoLab;
	private UISprite userHeadImg;
	private UILabel userLvLab;
	private GameObject chooseImg;
	public proto_map_info dataVo;
	
	private void Awake()
	{
		lookBt = transform.Find("lookBt").GetComponent<UIButton>();
		shipInfoLab = transform.Find("shipInfoLab").GetComponent<UILabel>();
		userHeadImg = transform.Find("userHeadImg").GetComponent<UISprite>();
		userLvLab = transform.Find("userLvLab").GetComponent<UILabel>();
		chooseImg = transform.Find("chooseImg").gameObject;
		// Rows start unhighlighted until InformationWin calls choose.
		chooseImg.gameObject.SetActive(false);
	}
	
	void Start()
	{
		UIEventListener.Get(lookBt.gameObject).onClick = gotoMap;
		UIEventListener.Get(gameObject).onClick = clickChoose;
	}
	
	public void initData(proto_map_info __dataVo)
	{
		dataVo = __dataVo;
		shipInfoLab.text = dataVo.user_name + "-" + dataVo.name;
		userHeadImg.spriteName = dataVo.user_pic;
		userLvLab.text = "Lv." + dataVo.lv;
	}
	
	void gotoMap(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		// sort_id is narrowed to int for the map call. The window is closed only if its instance
		// still exists.
		IncClass.gotoMoveToMap(dataVo.map_area_id, (int)dataVo.sort_id, dataVo.id);
		if (InformationWin.Instance) InformationWin.Instance.closeWin();
	}
	
	void clickChoose(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		InformationWin.Instance.chooseItem(this);
	}
	
	public void choose(bool __isChoose)
	{
		chooseImg.gameObject.SetActive(__isChoose);
	}
}
