/*
 * Displays one league member row from public fields that must be set before Start runs, and lets
 * officers open LeagueWin's shared power box to change that member's rank. Start fills the fixed
 * labels and calls initData, which colours the rank text and wires the click and press handlers.
 * Choosing a member stores this row in LeagueWin.leagueMemberItem and enables only the power
 * buttons the viewer's rank permits, while pressing any row hides the box.
 */
using UnityEngine;

public class ItemLeagueMemberList : MonoBehaviour
{
	public long _userId;
	public int _memberLv;
	public string _memberName;
	public int _memberPower;
	public string _memberPowerStr;
	public int _battleTime;
	public int _leagueHonor;
	public int _loginTime;
	public bool _isOnline;
	UILabel memberName, memberLv, memberPower, battleTime, battleHonor, loginTime;

	void Awake ()
	{
		memberName = transform.Find ("memberName").GetComponent <UILabel> ();
		memberLv = transform.Find ("memberLv").GetComponent <UILabel> ();
		memberPower = transform.Find ("memberPower").GetComponent <UILabel> ();
		battleTime = transform.Find ("battleTime").GetComponent <UILabel> ();
		battleHonor = transform.Find ("battleHonor").GetComponent <UILabel> ();
		loginTime = transform.Find ("loginTime").GetComponent <UILabel> ();
	}

	void Start ()
	{
		memberLv.text = "Lv." + _memberLv.ToString ();
		memberName.text = _memberName;
		battleTime.text = _battleTime.ToString ();
		battleHonor.text = _leagueHonor.ToString ();
		if (_isOnline) {
			// The text uses NGUI colour tags: online shows text 821 in green, offline shows the
			// formatted _loginTime in grey.
			loginTime.text = "[46C714]" + IncClass.Inter (821) + "[-]";
		} else {
			loginTime.text = "[424242]" + IncClass.secondToTimeInof (_loginTime) + "[-]";
		}
		initData ();
	}

	/// <summary>
	/// Public so the rank text can be refreshed after _memberPower or _memberPowerStr change; it
	/// reads LeagueWin.Instance, which must exist.
	/// </summary>
	public void initData ()
	{
		string val = "[FFFFFF]";
		// MaxPower shows red, MidPower yellow and any other rank white.
		if (_memberPower == LeaguePower.MaxPower) {
			val = "[FF2525]";
		} else if (_memberPower == LeaguePower.MidPower) {
			val = "[FFFF00]";
		}
		memberPower.text = val + _memberPowerStr + "[-]";
		// Only MaxPower or MidPower viewers can open the box, and never for a MaxPower member.
		if (LeagueWin.Instance.myPower == LeaguePower.MaxPower || LeagueWin.Instance.myPower == LeaguePower.MidPower) {
			if (_memberPower != LeaguePower.MaxPower) {
				UIEventListener.Get (gameObject).onClick = chooseMember;
			}
		}
		UIEventListener.Get (gameObject).onPress = cancelChooseMember;
	}

	void cancelChooseMember (GameObject go, bool s)
	{
		// onPress fires on both press and release; only the press hides the box, and the click
		// that follows can then reopen it for this row.
		if (!s) {
			return;
		}
		LeagueWin.Instance.powerBox.gameObject.SetActive (false);
	}

	void chooseMember (GameObject go)
	{
		// Clicking one's own row or a member of the same rank as the viewer just closes the box.
		if (_userId == Common.userId || _memberPower == LeagueWin.Instance.myPower) {
			LeagueWin.Instance.powerBox.gameObject.SetActive (false);
			return;
		}
		SoundAction.PlayUISound ("buttonAll");
		LeagueWin.Instance.leagueMemberItem = this;
		// All four buttons are disabled first so nothing carries over from the previously chosen
		// member.
		LeagueWin.Instance.powerBt1.isEnabled = false;
		LeagueWin.Instance.powerBt2.isEnabled = false;
		LeagueWin.Instance.powerBt3.isEnabled = false;
		LeagueWin.Instance.powerBt4.isEnabled = false;
		LeagueWin.Instance.powerBox.gameObject.SetActive (true);
		// A MaxPower viewer always gets buttons 1 and 4, plus 2 and 3 for a MidPower member; a
		// MidPower viewer gets only button 4, and only for a NoPower member. Any other case opens
		// the box with every button disabled.
		if (LeagueWin.Instance.myPower == LeaguePower.MaxPower) {
			LeagueWin.Instance.powerBt1.isEnabled = true;
			LeagueWin.Instance.powerBt4.isEnabled = true;
			if (_memberPower == LeaguePower.MidPower) {
				LeagueWin.Instance.powerBt2.isEnabled = true;
				LeagueWin.Instance.powerBt3.isEnabled = true;
			}
		} else {
			if (LeagueWin.Instance.myPower == LeaguePower.MidPower) {
				if (_memberPower == LeaguePower.NoPower) {
					LeagueWin.Instance.powerBt4.isEnabled = true;
				}
			}
		}
	}
}
