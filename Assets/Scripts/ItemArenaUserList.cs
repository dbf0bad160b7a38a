/*
 * Shows one arena opponent that can be challenged. Start displays the rank, portrait, name and the
 * summed power of _heroList, and wires two buttons. The battle button checks ArenaWin's fight
 * count: it either offers to buy another fight, shows a tip, or records the target in Common and
 * opens WarWin. The info button asks ArenaWin to show this opponent's hero lineup.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemArenaUserList : MonoBehaviour {
	public int _rank;
	public string _pic;
	public string _name;
	public int _winNum;
	public int _lossNum;
	public int _lv;
	
	public List<proto_hero_info> _heroList;
	
	private UILabel rankNumLab;
	private UISprite rankImg;
	private UISprite heroImg;
	private UILabel userName;
	private UILabel allBattlePoint;
	
	private UIButton battleBt;
	
	private void Awake()
	{
		rankNumLab = transform.Find("rankNumLab").GetComponent<UILabel>();
		rankImg = transform.Find("rankImg").GetComponent<UISprite>();
		heroImg = transform.Find("heroImg").GetComponent<UISprite>();
		userName = transform.Find("userName").GetComponent<UILabel>();
		allBattlePoint = transform.Find("allBattlePoint").GetComponent<UILabel>();
		
		battleBt = transform.Find("battleBt").GetComponent<UIButton>();
	}
	
	// Use this for initialization
	void Start () {
		// Ranks above 3 show as a number. Every other rank, including 0, uses the sprite "rankImg"
		// plus the rank, so 2 gives "rankImg2".
		if(_rank>3)
		{
			rankImg.gameObject.SetActive(false);
			rankNumLab.gameObject.SetActive(true);
			rankNumLab.text = "[i]"+_rank+"[-]";
		}
		else{
			rankImg.gameObject.SetActive(true);
			rankNumLab.gameObject.SetActive(false);
			rankImg.spriteName = "rankImg"+_rank;
		}
		heroImg.spriteName = _pic;
		userName.text = _name;
		int allbp = 0;
		// Heroes without user_rig_info count as 0. For example, powers 1200, none and 800 total
		// 2000.
		for(int i=0;i<_heroList.Count;i++)
		{
			proto_hero_info heroInfo = _heroList[i];
			
			int bp = (heroInfo.user_rig_info==null)?0:heroInfo.user_rig_info.power;
			allbp += bp;
		}
		allBattlePoint.text = allbp.ToString();
		
		UIEventListener.Get(battleBt.gameObject).onClick = readyBattle;
		
		UIEventListener.Get(transform.Find("infoBt").gameObject).onClick = showHeroList;
	}
	//开始挑战
	private void readyBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// If ArenaWin is absent, this check fails and the fight opens directly. Otherwise, once
		// _nowFightTime reaches _maxFightTime, the row offers to buy a fight when _needMoney is
		// above 0, or shows tip 618 when it is not.
		if(ArenaWin.Instance && ArenaWin.Instance._nowFightTime>=ArenaWin.Instance._maxFightTime)
		{
			if(ArenaWin.Instance._needMoney>0)
			{
				IncClass.confirmWin(string.Format(IncClass.Inter(994),ArenaWin.Instance._needMoney),buyBattle,null);
			}
			else {
				IncClass.tipTextWin(618);
			}
		}
		else {
			// Common.battleArenaRank and battleType 10 are set before WarWin opens, so they are
			// already in place when the window opens.
			Common.battleArenaRank = _rank;
			Common.battleType = 10;
			Main.Instance.OpenWindow("WarWin");
		}
	}
	private void buyBattle(object obj)
	{
		// Only message 13805 is sent here, with no payload. Starting the fight is left to a later
		// click.
		Net.send(13805);
		
	}
	//看英雄阵容
	private void showHeroList(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if(ArenaWin.Instance)
		{
			// The rank is stored on ArenaWin before showDefRigList is called, so ArenaWin already
			// knows which opponent is selected.
			ArenaWin.Instance._nowChooseRank = _rank;
			ArenaWin.Instance.showDefRigList(_heroList,false,true);
		}
	}
}
