/*
 * A row for one pending league application, showing the name and level and offering agree and
 * refuse buttons. The caller sets _id, _name and _lv, and Start then copies them to the labels.
 * Either button sends an S_UPDATE_USER_GUILD_APP request with isok set to true or false, then
 * hides both buttons.
 */
using UnityEngine;

public class ItemLeagueApplyList : MonoBehaviour
{
	public long _id;
	public string _name;
	public int _lv;
	
	private UILabel memberName;
	private UILabel memberLv;
	private UIButton agreeBt;
	private UIButton refuseBt;
	
	private void Awake()
	{
		memberName = transform.Find("memberName").GetComponent<UILabel>();
		memberLv = transform.Find("memberLv").GetComponent<UILabel>();
		agreeBt = transform.Find("agreeBt").GetComponent<UIButton>();
		refuseBt = transform.Find("refuseBt").GetComponent<UIButton>();
	}
	
	void Start()
	{
		memberName.text = _name;
		memberLv.text = "Lv." + _lv;
		UIEventListener.Get(agreeBt.gameObject).onClick = doAgree;
		UIEventListener.Get(refuseBt.gameObject).onClick = doRefuse;
	}
	
	void doAgree(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		send_update_user_guild_app _send = new send_update_user_guild_app();
		_send.isok = true;
		_send.user_guild_appid = _id;
		Net.send((ushort)ProtoIndexes.S_UPDATE_USER_GUILD_APP, _send);
		// The row stays in the list and only its buttons are hidden, so it cannot be answered
		// again from here.
		agreeBt.gameObject.SetActive(false);
		refuseBt.gameObject.SetActive(false);
	}
	
	void doRefuse(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		send_update_user_guild_app _send = new send_update_user_guild_app();
		_send.isok = false;
		_send.user_guild_appid = _id;
		Net.send((ushort)ProtoIndexes.S_UPDATE_USER_GUILD_APP, _send);
		agreeBt.gameObject.SetActive(false);
		refuseBt.gameObject.SetActive(false);
	}
}
