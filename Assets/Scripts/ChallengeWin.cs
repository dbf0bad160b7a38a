/*
 * Shows a list of heroes to challenge and the number of attacks left. Start requests 13904, and
 * getHeroList rebuilds the grid and stores the used and maximum attack counts plus the price of
 * extra attacks. buyChallengeTime asks for confirmation before sending 13905, and buyBack replaces
 * the maximum. A 13901 reply marks the matching hero item as owned and redraws it. All replies
 * enter through requestData.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeWin : BaseUI
{
	public static ChallengeWin Instance;
	private UIScrollView challengeListGridBox;

	private UIGrid challengeList;

	private UIButton addChallengeTime;

	private UILabel challengeTime;

	private int _buyChallengeNeedMoney = 0;
	
	/// <summary>
	/// Attacks used and allowed. The label shows the maximum minus the used count; for example, 5
	/// allowed with 2 used shows 3.
	/// </summary>
	private int _nowAtkNum = 0;
	
	private int _maxAtkNum = 0;

	public override void Awake ()
	{
		base.Awake ();
		Instance = this;

		challengeListGridBox = transform.Find ("challengeListBox/challengeListGridBox").GetComponent<UIScrollView> ();
		challengeList = challengeListGridBox.transform.Find ("challengeList").GetComponent<UIGrid> ();

		addChallengeTime = transform.Find ("addChallengeTime").GetComponent<UIButton> ();
		challengeTime = transform.Find ("challengeTime").GetComponent<UILabel> ();
	}

	public override void Start ()
	{
		base.Start ();

		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get (addChallengeTime.gameObject).onClick = buyChallengeTime;
		
		Net.send ((ushort)13904);
	}

	private void buyChallengeTime(GameObject go)
	{
		// Inter(706) is a format string with the price in place of {0}. doBuyChallengeTime runs
		// only if the player confirms.
		IncClass.confirmWin (string.Format (IncClass.Inter(706), _buyChallengeNeedMoney), doBuyChallengeTime,null);
	}

	private void doBuyChallengeTime(object obj)
	{
		Net.send ((ushort)13905);
	}

	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object obj = Net.recv (headData, e._data);
		
		try
		{
			switch ( headData )
			{
			case 13901:
				employBack(obj);
				break;
			case 13904:
				getHeroList(obj);
				break;
			case 13905:
				buyBack(obj);
				break;
			default:
				IncClass.getResult(obj);
				break;
			}
		}
		catch (System.Exception _e)
		{
			// Logs the stack trace rather than the message before reporting.
			Debug.Log(_e.StackTrace);
			BuglyAgent.ReportException(_e, this.name);
		}
	}

	private void employBack(object obj)
	{
		recv_recruito_famous vo = (recv_recruito_famous)obj;
		
		bool isSuccess = IncClass.getBackResult(vo.result);
		
		if(isSuccess)
		{
			int hero_id = vo.hero_id;
			
			SoundAction.PlayUISound("sound_EmployHero");
			
			// Searches the grid children linearly by hero id and stops at the first match; if no
			// child matches, nothing changes.
			for(int i=0;i<challengeList.transform.childCount;i++)
			{
				ItemChallengeWinChallengeList item = challengeList.transform.GetChild(i).GetComponent<ItemChallengeWinChallengeList>();
				
				if(item._id == hero_id)
				{
					item._isHave = true;
					item.initData(item.dataVo);
					break;
				}
			}
		}
	}

	private void buyBack(object obj)
	{
		recv_buy_atk_hero_famous vo = (recv_buy_atk_hero_famous)obj;

		bool isSuccess = IncClass.getBackResult (vo.result);

		if (isSuccess) 
		{
			int atkNum = vo.atk_num;

			// The reply carries the new maximum rather than an increment, so it replaces
			// _maxAtkNum, while _nowAtkNum keeps its value from the last list.
			_maxAtkNum = atkNum;

			challengeTime.text = (_maxAtkNum-_nowAtkNum).ToString();
		}
	}

	private void getHeroList(object obj)
	{
		recv_get_hero_famous_list vo = (recv_get_hero_famous_list)obj;

		_nowAtkNum = vo.now_atk_num;

		_maxAtkNum = vo.max_atk_num;

		challengeTime.text = (_maxAtkNum - _nowAtkNum).ToString ();

		_buyChallengeNeedMoney = vo.need_money;
		
		// Uses DestroyImmediate so that childCount drops inside the loop. With deferred Destroy,
		// GetChild(0) would keep returning the same child and the loop would not end.
		while(challengeList.transform.childCount > 0)
		{
			DestroyImmediate(challengeList.transform.GetChild(0).gameObject);
		}

		GameObject challengeListPrefab = LoadRes.loadRes ("ItemChallengeWinChallengeList");

		List<proto_hero_info> list = vo.hero_list;

		for (int i = 0; i < list.Count; i++) 
		{
			proto_hero_info info = list[i];

			ItemChallengeWinChallengeList challenge = NGUITools.AddChild (challengeList.gameObject, challengeListPrefab).AddComponent<ItemChallengeWinChallengeList>();

			challenge._captain = info.hero_catain;

			challenge._control = info.hero_control;

			challenge._perceive = info.hero_perceive;

			challenge._nowFriendlyNum = info.good_num;

			challenge._rigTypeId = info.rig_type_id;

			challenge._id = info.hero_id;

			challenge._name = info.hero_name;

			challenge._pic = info.hero_pic;

			challenge._isHave = info.is_have;

			challenge.initData(info);
		}

		// Repositions the grid and resets the scroll view only after all items exist, so the
		// layout runs once over the full list.
		challengeList.repositionNow = true;
		challengeListGridBox.ResetPosition ();
	}
	
	/// <summary>
	/// Resets Common.battleType to 0 before closing.
	/// </summary>
	private void clickCloseWin(GameObject go)
	{
		Common.battleType = 0;
		closeWin();
	}

	/// <summary>
	/// Closes by destroying the GameObject directly, without calling base.closeWin.
	/// </summary>
	public override void closeWin()
	{
		SoundAction.PlayUISound ("buttonAll");
		Object.Destroy(gameObject);
	}

	/// <summary>
	/// Does not call base.OnDestroy; it only clears the static handle and Common.NowWin.
	/// </summary>
	public override void OnDestroy ()
	{
		Instance = null;

		Common.NowWin = null;
	}
}
