/*
 * Shows a list of guild attack entries and a join button whose visibility and action depend on
 * which battle window is open. Awake caches the widgets by path and Start wires the close and join
 * buttons. initData rebuilds one row per entry from the ItemLeagueArrayList prefab and then
 * decides whether the join button shows. Clicking join acts on the first open window among
 * BaseBattleWin, LeagueBattleWin and AcrossWin, then closes this window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MemberBoxWin : BaseUI
{
    public static MemberBoxWin Instance;
    private UILabel noLeagueTip;

    private UIPanel leagueArrayListBox;
    private UIScrollView leagueArrayGridBox;
    private UIGrid leagueArrayList;

    private UIButton joinBattleBt;

    public MemberBoxWin()
    {
    }

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        noLeagueTip = base.transform.Find("noLeagueTip").GetComponent<UILabel>();

        leagueArrayListBox = base.transform.Find("leagueArrayListBox").GetComponent<UIPanel>();
        leagueArrayGridBox = leagueArrayListBox.transform.Find("leagueArrayGridBox").GetComponent<UIScrollView>();
        leagueArrayList = leagueArrayGridBox.transform.Find("leagueArrayList").GetComponent<UIGrid>();
        joinBattleBt = base.transform.Find("joinBattleBt").GetComponent<UIButton>();
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(base.transform.Find("closeBt").gameObject).onClick = clickCloseWin;
        UIEventListener.Get(joinBattleBt.gameObject).onClick = openBattleHeroWin;
    }

    public void initData(List<proto_guild_atk_info> __guildVos)
    {
        GameObject mTmpOBJ = (GameObject)Resources.Load("ItemLeagueArrayList");
        noLeagueTip.gameObject.SetActive(__guildVos.Count == 0);

        // DestroyImmediate is required here: Destroy waits until the end of the frame, so
        // childCount would never drop and this loop would not end.
        while (leagueArrayList.transform.childCount > 0)
        {
            UnityEngine.Object.DestroyImmediate(leagueArrayList.transform.GetChild(0).gameObject);
        }

        for (int i = 0; i < __guildVos.Count; i++)
        {
            proto_guild_atk_info __item = __guildVos[i];
            GameObject mTempOBJ = NGUITools.AddChild(leagueArrayList.gameObject, mTmpOBJ);
            ItemLeagueArrayList itemComponent = mTempOBJ.AddComponent<ItemLeagueArrayList>();
            itemComponent.initData(__item);
        }
        // Asks the UIGrid to lay out the new rows; the button check runs after the rebuild,
        // against whichever battle window is open at that moment.
        leagueArrayList.repositionNow = true;
        isShowButton();
    }

    void isShowButton()
    {
        // Hidden by default. It shows when BaseBattleWin has a selected position whose _state is 0
        // or 1 and whose _isHaveMe is false. It also shows when BaseBattleWin is absent and
        // LeagueBattleWin is open.
        joinBattleBt.gameObject.SetActive(false);
        if (BaseBattleWin.Instance)
        {
            if(BaseBattleWin.Instance.nowBaseItem)
            {
                ItemBaseBattlePositionList __nowBaseItem = BaseBattleWin.Instance.nowBaseItem;
                if (__nowBaseItem._state == 0 || __nowBaseItem._state == 1)
                {
                    if (!__nowBaseItem._isHaveMe)
                    {
                        joinBattleBt.gameObject.SetActive(true);
                    }
                }

            }
           
        }
        else if (LeagueBattleWin.Instance)
        {
            joinBattleBt.gameObject.SetActive(true);
        }
    }
    void openBattleHeroWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        if (BaseBattleWin.Instance)
        {
            BaseBattleWin.Instance.openWarWin(null);
        }
        else if (LeagueBattleWin.Instance)
        {
            // Fills the Common battle fields from the league window's ready id and name before
            // opening WarWin; the name is formatted into the text from IncClass.Inter(456).
            Common.battleMapId = LeagueBattleWin.Instance._readyId;
            Common.battleMapSortId = 8;
            Common.battleTUserName = string.Format(IncClass.Inter(456), LeagueBattleWin.Instance._readyName);
            Common.battleType = 5;
            Main.Instance.OpenWindow("WarWin");
        }
        else if (AcrossWin.Instance)
        {
            send_index_fort_lib_atk_battle_fort __self = new send_index_fort_lib_atk_battle_fort();
            __self.index_fort_id = (int)AcrossWin.Instance.nowPositionItem._id;
            Net.send(15911, __self);
        }
        
        // Runs after whichever branch was taken, and also when none of the three windows is open.
        closeWin();
    } 

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
