/*
 * Toggles chat channel filters, keeping one PlayerPrefs int per channel under a Hide key and using
 * each button's normalSprite as the on-screen state. Start copies the stored values into the
 * sprites, and each click handler flips its sprite and writes the matching key, so the choice
 * persists between sessions. The window sends no request, and any reply goes to
 * IncClass.getResult.
 */
using UnityEngine;

public class ChatFilterWin : BaseUI
{
	public static ChatFilterWin Instance;

	private UIButton worldChatBt;

	private UIButton leagueChatBt;

	private UIButton battleChatBt;

	private UIButton systemChatBt;

	public override void Awake ()
	{
		base.Awake ();
		
		Instance = this;

		worldChatBt = transform.Find("worldChatBt").GetComponent<UIButton>();
		leagueChatBt = transform.Find("leagueChatBt").GetComponent<UIButton>();
		battleChatBt = transform.Find("battleChatBt").GetComponent<UIButton>();
		systemChatBt = transform.Find("systemChatBt").GetComponent<UIButton>();
	}

	public override void Start ()
	{
		base.Start ();

		UIEventListener.Get (worldChatBt.gameObject).onClick = clickWorldBt;
		UIEventListener.Get (leagueChatBt.gameObject).onClick = clickLeagueBt;
		UIEventListener.Get (battleChatBt.gameObject).onClick = clickBattleBt;
		UIEventListener.Get (systemChatBt.gameObject).onClick = clickSystemBt;

		// Missing keys default to 0, which shows sprite ChooseTypeBt1_0.
		worldChatBt.normalSprite = PlayerPrefs.GetInt("HideWorldChat",0) == 1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
		leagueChatBt.normalSprite = PlayerPrefs.GetInt("HideLeagueChat",0) == 1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
		battleChatBt.normalSprite = PlayerPrefs.GetInt("HideBattleChat",0) == 1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";
		systemChatBt.normalSprite = PlayerPrefs.GetInt("HideSystemChat",0) == 1 ? "ChooseTypeBt1_1" : "ChooseTypeBt1_0";

	}

	private void clickWorldBt(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// The current state is read from the sprite name rather than from PlayerPrefs, so the two
		// must stay in step. For example, sprite ChooseTypeBt1_1 switches to ChooseTypeBt1_0 and
		// stores 0.
		if (worldChatBt.normalSprite == "ChooseTypeBt1_1") 
		{
			worldChatBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt("HideWorldChat",0);
		}
		else
		{
			worldChatBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt("HideWorldChat",1);
		}
	}

	private void clickLeagueBt(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Same flip as clickWorldBt, applied to the HideLeagueChat key.
		if (leagueChatBt.normalSprite == "ChooseTypeBt1_1") 
		{
			leagueChatBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt("HideLeagueChat",0);
		}
		else
		{
			leagueChatBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt("HideLeagueChat",1);
		}
	}

	private void clickBattleBt(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Same flip as clickWorldBt, applied to the HideBattleChat key.
		if (battleChatBt.normalSprite == "ChooseTypeBt1_1") 
		{
			battleChatBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt("HideBattleChat",0);
		}
		else
		{
			battleChatBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt("HideBattleChat",1);
		}
	}

	private void clickSystemBt(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Same flip as clickWorldBt, applied to the HideSystemChat key.
		if (systemChatBt.normalSprite == "ChooseTypeBt1_1") 
		{
			systemChatBt.normalSprite = "ChooseTypeBt1_0";
			PlayerPrefs.SetInt("HideSystemChat",0);
		}
		else
		{
			systemChatBt.normalSprite = "ChooseTypeBt1_1";
			PlayerPrefs.SetInt("HideSystemChat",1);
		}
	}


	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv (headData, e._data);
		try
		{
			switch ( headData )
			{
				default:
					IncClass.getResult(obj);
					break;
			}
		}
		catch (System.Exception _e)
		{
			Debug.Log(_e.Message);
			BuglyAgent.ReportException(_e, this.name);
		}
	}

	/// <summary>
	/// Clears the static handle and Common.NowWin when the window is destroyed.
	/// </summary>
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		Instance = null;
		Common.NowWin = null;
	}
}
