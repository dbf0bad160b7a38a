/*
 * Lets the player join the battle on the current map item as either attacker or defender. Awake
 * finds each side's button together with its user name, league name and icon. Start fills these
 * from Common.nowMapItem.dataVo, building each icon sprite name as "league" plus the guild icon
 * id. Choosing a side copies the battle, map and target details into Common, opens WarWin and
 * destroys this window.
 */
using UnityEngine;

public class ChooseBattleWin : MonoBehaviour {
    UIButton attackSideChooseBt;
    UIButton defendSideChooseBt;
    UILabel atkUserName;
    UILabel defUserName;
    UISprite atkLeagueIcon;
    UILabel atkLeagueName;
    UILabel defLeagueName;
    UISprite defLeagueIcon;
    UIButton closeBt;


	public static ChooseBattleWin Instance;
	void Awake()
	{
        Instance = this;
        attackSideChooseBt = transform.Find("attackSideChooseBt").GetComponent<UIButton>();
        atkUserName = attackSideChooseBt.transform.Find("userName").GetComponent<UILabel>();
        atkLeagueName = attackSideChooseBt.transform.Find("leagueName").GetComponent<UILabel>();
        // The icon is found under the league name label, not directly under the side's button.
        atkLeagueIcon = atkLeagueName.transform.Find("leagueIcon").GetComponent<UISprite>();

        defendSideChooseBt = transform.Find("defendSideChooseBt").GetComponent<UIButton>();
        defUserName = defendSideChooseBt.transform.Find("userName").GetComponent<UILabel>();
        defLeagueName = defendSideChooseBt.transform.Find("leagueName").GetComponent<UILabel>();
        defLeagueIcon = defLeagueName.transform.Find("leagueIcon").GetComponent<UISprite>();

        closeBt = transform.Find("closeBt").GetComponent<UIButton>();
    }

    void Start()
    {
        UIEventListener.Get(attackSideChooseBt.gameObject).onClick = joinBattle;
        UIEventListener.Get(defendSideChooseBt.gameObject).onClick = joinBattle;
        UIEventListener.Get(closeBt.gameObject).onClick = clickCloseWin;

        atkUserName.text = Common.nowMapItem.dataVo.atk_user_name;
        atkLeagueName.text = Common.nowMapItem.dataVo.atk_guild_name;
        atkLeagueIcon.spriteName = "league" + Common.nowMapItem.dataVo.atk_guild_icon_id;

        defUserName.text = Common.nowMapItem.dataVo.def_user_name;
        defLeagueName.text = Common.nowMapItem.dataVo.def_guild_name;
        defLeagueIcon.spriteName = "league" + Common.nowMapItem.dataVo.def_guild_icon_id;
    }

	/// <summary>
	/// Does nothing, and leaves the window open, unless a map item is selected and its battle id is
	/// above zero.
	/// </summary>
	void joinBattle(GameObject go)
	{
        //`X`*200 + 坐标在X轴的偏移量, `Y`*200 + 坐标在Y轴的偏移量
        if (Common.nowMapItem && Common.nowMapItem._battleId > 0)
        {
            // The side is decided by the clicked object's name: the attack button sets camps to 1,
            // and any other object sets 0.
            if (go.name == "attackSideChooseBt")
            {
                Common.battleCamps = 1;
            }
            else
            {
                Common.battleCamps = 0;
            }

            Common.battleId = Common.nowMapItem._battleId;
            Common.battleMapId = Common.nowMapItem._id;
            Common.battleMapSortId = Common.nowMapItem._sortId;
            // Dividing by 200 and truncating toward zero drops the offset inside the cell. For
            // example, _mapX 650 gives 3.25, which becomes 3.
            Common.battleMapX = (int)(Common.nowMapItem._mapX / 200f);
            Common.battleMapY = (int)(Common.nowMapItem._mapY / 200f);
            Common.battleTUserName = Common.nowMapItem._name;
            Common.battleTUserId = Common.nowMapItem._userId;
            Common.battleAreaId = Common.mapAreaId;

		    Main.Instance.OpenWindow("WarWin");
            closeWin();
        }
    }

	void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		closeWin ();
	}

    public void closeWin()
    {
       
		Destroy(gameObject);
    }


	void OnDestroy()
	{
       	Instance = null;
    }

}
