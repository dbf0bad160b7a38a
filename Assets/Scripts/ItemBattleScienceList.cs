/*
 * Shows one research node: initData copies the proto_science_info into public fields and displays
 * icon, "level/max" and name. checkIsLock toggles the lock icon and arrow sprite, and a click
 * passes this node to BattleScienceWin.showScienceUpBox.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 科技研究类
/// </summary>
public class ItemBattleScienceList : MonoBehaviour {
	private UISprite scienceBt;
	private UISprite lockLine;
	private UILabel scienceLv;
	private UILabel scienceName;
	private UISprite lockImg;
	public proto_science_info dataVo;
	public bool _isLock;
	public short _scienceId;
	public int _lv;
	public int _maxLv;
	public string _name;
	public string _pic;
	public int _useSp;
	public int _position;
	public int _needParticle;
	public int _frontId;
	public int _frontLv;
	public List<proto_eff_info> _effList;
	public List<proto_eff_info> _effListNext;
	void Awake(){
		scienceBt = transform.Find ("scienceBt").GetComponent<UISprite> ();
		lockLine = transform.Find ("lockLine").GetComponent<UISprite> ();
		scienceLv = transform.Find ("scienceLv").GetComponent<UILabel> ();
		scienceName = transform.Find ("scienceName").GetComponent<UILabel> ();
		lockImg = transform.Find ("lockImg").GetComponent<UISprite> ();
		// Drags that start on the button are passed on, so they scroll the parent view instead of
		// being swallowed.
		scienceBt.gameObject.AddComponent<UIDragScrollView> ();
	}
	void Start () {
		UIEventListener.Get (scienceBt.gameObject).onClick = clickScience;
	}
	public void initData(proto_science_info __sVo){
		dataVo = __sVo;
		_scienceId = __sVo.science_id;
		_frontId = __sVo.front_id;
		_frontLv = __sVo.front_lv;
		_useSp = __sVo.use_ys_sp;
		_position = __sVo.position;
		_lv = __sVo.lv;
		_maxLv = __sVo.maxlv;
		_pic = __sVo.pic;
		_name = __sVo.name;
		_needParticle = __sVo.need_par;
		_effList = __sVo.eff_list;
		_effListNext = __sVo.eff_list_next;
		scienceBt.spriteName = _pic;
		// Level 3 of 10 displays as "3/10".
		scienceLv.text = _lv + "/" + _maxLv;
		scienceName.text = _name;
	}
	//解锁状态
	public void checkIsLock(bool __isLock){
		_isLock = __isLock;
		//科技解锁状态
		if (__isLock) {
			lockImg.gameObject.SetActive(true);
		} else {
			lockImg.gameObject.SetActive(false);
		}
		if (__isLock == false) {
			lockLine.spriteName = "Arrow1";
		} else {
			lockLine.spriteName = "Arrow0";
		}
	}
	//点击图标事件
	private void clickScience(GameObject go){
		SoundAction.PlayUISound ("buttonAll");
		// Clicks are ignored when the research window is not open.
		if (BattleScienceWin.Instance) {
			BattleScienceWin.Instance.showScienceUpBox (this);
		}
	}
}
