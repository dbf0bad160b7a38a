/*
 * Each test logs in and runs a Play script of click, press, release, wait and show commands. Every
 * show prints the current state of that UI path, and Play.After cuts the transcript at a show line
 * so labels can be checked. play.ServerLog records each message the client sent as "<- code type
 * json", so the tests can assert an exact request or its absence. A Play may take a callback that
 * rewrites the scripted server replies under s["tcp"][code] before the run, which is how the war
 * window's team list and the failing result codes are set up. Refusal tests pair a shown message
 * with the missing request code, which shows the window stopped the action itself.
 */
using LitJson;
using Xunit;

// J15 heroes and formations, J16 recruiting heroes, J17 famous heroes, J18 building ships,
// J19 strengthening, rebirth and scrapping ships, J20 repairing ships: each window opened from the
// city's buildings, SysWin's buttons, the task guide or the war window, its list from the server's
// replies and the design tables, its actions sent and their replies applied; then the refusals the
// windows check themselves and the ones the server's result codes bring.
public class FleetTests
{
    /// <summary>
    /// {0} is the building's box under movePanel, whose buildBt opens its button grid; {1} is the
    /// button clicked in that grid; the three-second wait lets the window and its server replies
    /// arrive.
    /// </summary>
    const string Building = "click UIRoot/CityWin/buildPanel/movePanel/{0}/buildBt\nclick UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/{1}\nwait 3\n";
    /// <summary>
    /// {0} names one button in SysWin's bottom-right function list.
    /// </summary>
    const string Function = "click UIRoot/SysWin/AnchorBottomRight/functionBox/functionListBox/functionList/{0}\nwait 3\n";
    /// <summary>
    /// Path prefix of the first famous-hero entry; scripts append giftBt or battleBt to it.
    /// </summary>
    const string Challenge = "UIRoot/ChallengeWin/challengeListBox/challengeListGridBox/challengeList/ItemChallengeWinChallengeList/";

    [Fact]
    public void Heroes_show_their_ships_board_one_take_experience_and_are_reborn()
    {
        // The using block disposes the Play session even when an assertion throws.
        using (Play play = new Play())
        {
            // Pressing skillPic shows DesTipWin and releasing hides it, so the second show of that
            // path must report no active object. The script then boards a ship, feeds one
            // experience item, rerolls once and follows the formation button.
            string t = play.Run(Play.Login + string.Format(Function, "heroBt") + @"
show UIRoot/HeroWin
press UIRoot/HeroWin/heroInfoBox/skillPic
wait 1
show UIRoot/DesTipWin
release UIRoot/HeroWin/heroInfoBox/skillPic
show UIRoot/DesTipWin
click UIRoot/HeroWin/heroListBox/heroGridBox/heroList/ItemHeroListFree1_1
click UIRoot/HeroWin/heroInfoBox/boardRigBt
wait 1
show UIRoot/HeroWin/heroInfoBox/changeRigBox
click UIRoot/HeroWin/heroInfoBox/changeRigBox/changeRigListBox/changeRigGridBox/changeRigList/ItemRigHeroList2/rigClickBox
wait 1
show UIRoot/HeroWin/heroInfoBox/rigBox
click UIRoot/HeroWin/heroListBox/heroGridBox/heroList/ItemHeroWinHeroList
click UIRoot/HeroWin/heroInfoBox/useExpBt
click UIRoot/HeroWin/heroInfoBox/useExpBox/useExpListBox/useExpGridBox/useExpList/ItemHeroUseExpList/useBt
wait 1
show UIRoot/HeroWin/heroInfoBox/heroExp
click UIRoot/HeroWin/washBt
wait 1
click UIRoot/HeroWin/heroWashBox/washBt
wait 1
show UIRoot/HeroWin/heroWashBox/washBox1
click UIRoot/HeroWin/infoBt
click UIRoot/HeroWin/heroInfoBox/formationBt
wait 3
show UIRoot/FormationWin/formationInfoBox
");
            // Play.After returns the text that follows the first show of this path; the extra
            // argument 1 used below selects the second show of the same path.
            string win = Play.After(t, "show UIRoot/HeroWin");
            // The hero count "3/8" is the starting figure that the academy test later sees become
            // "4/8".
            Assert.Contains("heroNum  [UILabel \"3/8\"]", win);
            Assert.Contains("heroName  [UILabel \"Vera Kane\"]", win);
            Assert.Contains("heroQualityEffect  [UILabel \"Command bonus 12%\"]", win);
            Assert.Contains("heroRigName  [UILabel \"[5CA6DE]Swift[-]\"]", win);
            Assert.Contains("stateLab  [UILabel \"On patrol\"]", win);
            Assert.Contains("nameLab  [UILabel \"Line\"]", win);
            Assert.Contains("Deals more damage with the first strike", Play.After(t, "show UIRoot/DesTipWin"));
            // This checks the second DesTipWin show, the one taken after the release, and confirms
            // the tip closed.
            Assert.Contains("! no active object", Play.After(t, "show UIRoot/DesTipWin", 1));
            Assert.Contains("ItemRigHeroList2", Play.After(t, "show UIRoot/HeroWin/heroInfoBox/changeRigBox"));
            // Matching the full JSON checks the field names, their order and the chosen hero and
            // ship ids together.
            Assert.Contains("<- 11001 send_hero_update_rig {\"user_hero_id\":5003,\"user_rig_id\":7003}", play.ServerLog);
            Assert.Contains("battlePoint  [UILabel \"1200\"]", Play.After(t, "show UIRoot/HeroWin/heroInfoBox/rigBox"));
            Assert.Contains("<- 11007 send_hero_use_exp_item {\"user_hero_id\":5001,\"goods_id\":43,\"num\":1}", play.ServerLog);
            // After the item is used, the experience label reads 800 out of 1500, with the colour
            // tag kept around the cap.
            Assert.Contains("800/[2CFF72]1500[-]", Play.After(t, "show UIRoot/HeroWin/heroInfoBox/heroExp"));
            string wash = Play.After(t, "show UIRoot/HeroWin/heroWashBox/washBox1");
            // The old and new rolls share the same 10.0% maximum but differ in value and colour
            // tag; 5.0% is raised to 8.0%.
            Assert.Contains("oldNumLab  [UILabel \"[5FC3F8]Precision  5.0%[-]  (max 10.0%)\"]", wash);
            Assert.Contains("newNumLab  [UILabel \"[E452FF]Precision  8.0%[-]  (max 10.0%)\"]", wash);
            // the formation button opens the dock's formations
            Assert.Contains("<- 15500", play.ServerLog);
            Assert.Contains("formationName  [UILabel \"Line\"]", Play.After(t, "show UIRoot/FormationWin/formationInfoBox"));
        }
    }

    [Fact]
    public void The_dock_lists_formations_and_upgrades_one()
    {
        using (Play play = new Play())
        {
            // The formation window opens from the war building's formationBt.
            string t = play.Run(Play.Login + string.Format(Building, "warBox", "formationBt") + @"
show UIRoot/FormationWin
click UIRoot/FormationWin/formationInfoBox/lvUpBt
wait 2
show UIRoot/FormationWin/formationInfoBox
");
            string win = Play.After(t, "show UIRoot/FormationWin");
            Assert.Contains("formationLv  [UILabel \"Lv.2\"]", win);
            Assert.Contains("formationEffect  [UILabel \"Damage +15%\"]", win);
            // The upgrade cost shown before the click; the click below sends formation_id 1 as the
            // request.
            Assert.Contains("costParticle  [UILabel \"3000\"]", win);
            Assert.Contains("<- 15501 send_up_formation {\"formation_id\":1}", play.ServerLog);
            // The second show gives the state after the upgrade reply, where the effect has risen
            // from 15% to 20% and the next level asks for a higher dock level.
            string after = Play.After(t, "show UIRoot/FormationWin/formationInfoBox");
            Assert.Contains("formationEffect  [UILabel \"Damage +20%\"]", after);
            Assert.Contains("unlockTip  [UILabel \"Needs Dock Lv.9\"]", after);
        }
    }

    [Fact]
    public void The_academy_recruits_a_hero_and_refreshes_the_offer()
    {
        using (Play play = new Play())
        {
            // Recruiting from the first offer opens NewHeroWin, which clickBox dismisses. The free
            // refresh asks for confirmation before 11801 is sent, and the last show reads the new
            // offer.
            string t = play.Run(Play.Login + string.Format(Building, "employBox", "employBt") + @"
show UIRoot/EmployHeroWin
click UIRoot/EmployHeroWin/employBox1/employBox/employBt
wait 2
show UIRoot/NewHeroWin
show UIRoot/EmployHeroWin/employNum
click UIRoot/NewHeroWin/clickBox
click UIRoot/EmployHeroWin/freeRefreshBt
click UIRoot/ConfirmWin/confirmBt
wait 2
show UIRoot/EmployHeroWin/employBox1
");
            string win = Play.After(t, "show UIRoot/EmployHeroWin");
            Assert.Contains("heroName  [UILabel \"[2CFF72]Tess Varn[-]\"]", win);
            Assert.Contains("myRigNum  [UILabel \"Light: you own 2\"]", win);
            // The recruit cost carries a different colour tag from the other labels, but the
            // recruit request is still sent below.
            Assert.Contains("costGameMoney  [UILabel \"[FF2525]60000[-]\"]", win);
            Assert.Contains("<- 11802 send_recruit_hero {\"id\":6001}", play.ServerLog);
            Assert.Contains("heroName  [UILabel \"Tess Varn\"]", Play.After(t, "show UIRoot/NewHeroWin"));
            // Count rises by one from 3/8 to 4/8 after the recruit reply.
            Assert.Contains("\"4/8\"", Play.After(t, "show UIRoot/EmployHeroWin/employNum"));
            Assert.Contains("<- 11801", play.ServerLog);
            // After the refresh the first offer holds a different hero, which shows the 11801
            // reply replaced the list.
            Assert.Contains("heroName  [UILabel \"[2CFF72]Ana Ruiz[-]\"]", Play.After(t, "show UIRoot/EmployHeroWin/employBox1"));
        }
    }

    [Fact]
    public void A_famous_hero_takes_a_gift_and_joins()
    {
        using (Play play = new Play())
        {
            // Buying a challenge needs a confirmation, then the gift button opens GeneralWin for
            // the first famous hero, where one gift is sent and the hero recruited.
            string t = play.Run(Play.Login + string.Format(Building, "employBox", "challengeBt") + @"
show UIRoot/ChallengeWin
click UIRoot/ChallengeWin/addChallengeTime
click UIRoot/ConfirmWin/confirmBt
wait 1
show UIRoot/ChallengeWin/challengeTime
click " + Challenge + @"giftBt
wait 2
click UIRoot/GeneralWin/sendGiftBt
click UIRoot/GeneralWin/giftBox/sendGiftBt1
wait 1
show UIRoot/GeneralWin
click UIRoot/GeneralWin/employBt
wait 1
");
            string win = Play.After(t, "show UIRoot/ChallengeWin");
            Assert.Contains("friendlyNum  [UILabel \"40/100\"]", win);
            Assert.Contains("generalName  [UILabel \"Admiral Voss\"]", win);
            // Three challenges are shown before the purchase; the 13905 reply raises the count to
            // four.
            Assert.Contains("challengeTime  [UILabel \"3\"]", win);
            Assert.Contains("<- 13905", play.ServerLog);
            Assert.Contains("\"4\"", Play.After(t, "show UIRoot/ChallengeWin/challengeTime"));
            Assert.Contains("<- 13902 send_hero_famous_lib_send_item {\"hero_id\":32,\"item_id\":41}", play.ServerLog);
            string general = Play.After(t, "show UIRoot/GeneralWin");
            // Friendship 40 plus the gift's 60 reaches the 100 cap, with one gift item left. That
            // is why recruiting is allowed here, while the refusal test stops at 40.
            Assert.Contains("friendlyNum  [UILabel \"100\"]", general);
            Assert.Contains("friendlyAddNum  [UILabel \"60\"]", general);
            Assert.Contains("goodsNum  [UILabel \"1\"]", general);
            Assert.Contains("<- 13901 send_recruito_famous {\"hero_id\":32}", play.ServerLog);
        }
    }

    /// <summary>The war window a famous-hero challenge opens, with its own team list.</summary>
    static void teamList(JsonData s)
    {
        // Reading back through ToJson builds a separate tree, so the edits below leave the 11000
        // reply's own hero list unchanged.
        JsonData heroes = JsonMapper.ToObject(s["tcp"]["11000"][0]["body"]["hero_list"].ToJson());
        // The second hero's ship is put under repair with 450 of 600 seconds done and 2 items
        // needed, which is the count the confirm text quotes.
        JsonData vera = heroes[1];
        vera["user_rig_info"]["is_repair"] = true;
        vera["user_rig_info"]["rig_need_time"] = 600;
        vera["user_rig_info"]["rig_time"] = 450;
        vera["user_rig_info"]["need_num"] = 2;
        // The edited hero goes first, ahead of heroes[0], so the first war-list entry is the one
        // under repair.
        JsonData list = new JsonData();
        list.Add(vera);
        list.Add(heroes[0]);
        // The reply is created with an empty body, then hero_list is attached, so the list is not
        // written inside a string literal.
        s["tcp"]["10600"] = JsonMapper.ToObject("[{\"code\": 10600, \"type\": \"recv_team_hero_list\", \"body\": {}}]");
        s["tcp"]["10600"][0]["body"]["hero_list"] = list;
        s["tcp"]["10604"] = JsonMapper.ToObject("[{\"code\": 10604, \"type\": \"recv_team_get_battle_res\", \"body\": {\"need_game_money\": 600, \"time\": 60}}]");
        // The finish-repair reply is stored under the key 7001, the same user_rig_id the client
        // sends for this repair.
        s["tcp"]["10612"]["7001"] = JsonMapper.ToObject("[{\"code\": 10612, \"type\": \"recv_team_over_repair_rig\", \"body\": {\"result\": 0, \"user_rig_id\": 7001}}]");
    }

    [Fact]
    public void The_challenge_line_up_finishes_a_repair_shows_the_ship_and_attacks()
    {
        // teamList runs on the scripted server data before the session starts.
        using (Play play = new Play(teamList))
        {
            // Clicking the repairing ship asks to finish the repair with items. The info button
            // then opens ShipInfoWin and its special skill, and cityGotoWarBt sends the attack.
            string t = play.Run(Play.Login + string.Format(Building, "employBox", "challengeBt") + @"
click " + Challenge + @"battleBt
wait 3
click UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig
show UIRoot/ConfirmWin
click UIRoot/ConfirmWin/confirmBt
wait 1
click UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/shipInfoBt
wait 1
show UIRoot/ShipInfoWin
click UIRoot/ShipInfoWin/rigInfoBox/specialSkillList/specialSkill1
wait 1
show UIRoot/SpecialSkillWin
click UIRoot/SpecialSkillWin/clickBox
click UIRoot/ShipInfoWin/rigInfoCutBox/closeBt
click UIRoot/WarWin/cityWarBox/cityGotoWarBt
wait 2
");
            Assert.Contains("Use 2 repair kits to finish the repair now?", Play.After(t, "show UIRoot/ConfirmWin"));
            // is_money false means the repair was finished with items rather than paid for.
            Assert.Contains("<- 10612 send_team_over_repair_rig {\"user_rig_id\":7001,\"is_money\":false}", play.ServerLog);
            string ship = Play.After(t, "show UIRoot/ShipInfoWin");
            Assert.Contains("rigName  [UILabel \"Swift\"]", ship);
            Assert.Contains("hitRateNum  [UILabel \"88.0\"]", ship);
            Assert.Contains("specialNum1  [UILabel \"+5%\"]", ship);
            Assert.Contains("skillInfoLab  [UILabel \"Deals 10.0% more damage in the first strike\"]", Play.After(t, "show UIRoot/SpecialSkillWin"));
            // one2 carries 32, the famous hero id also used for the gift and the recruit. Only
            // hero 5001 is in the attacking line-up.
            Assert.Contains("<- 10619 send_team_atk_famous {\"atk_info\":{\"one2\":32,", play.ServerLog);
            Assert.Contains("\"hero_id_list\":[5001]", play.ServerLog);
        }
    }

    [Fact]
    public void The_shipyard_shows_a_ship_and_builds_it()
    {
        using (Play play = new Play())
        {
            // Selecting the first shipyard entry loads its build box, and makeRigBt sends the
            // build. The last two shows capture the new-item window and the money label after the
            // reply.
            string t = play.Run(Play.Login + string.Format(Building, "shipBox", "makeShipBt") + @"
show UIRoot/RigFactoryWin
click UIRoot/RigFactoryWin/maskPanel/rigFactoryPanel/rigFactoryListBox/rigFactoryGridBox/rigFactoryList/ItemRigFactoryList1
wait 2
show UIRoot/RigFactoryWin/maskPanel/rigInfoPanel/makeRigBox
click UIRoot/RigFactoryWin/maskPanel/rigInfoPanel/makeRigBox/makeRigBt
wait 2
show UIRoot/NewItemWin
show UIRoot/SysWin/AnchorTop/gameMoneyNumLab
");
            string win = Play.After(t, "show UIRoot/RigFactoryWin");
            Assert.Contains("rigMaxNum  [UILabel \"4/10\"]", win);
            Assert.Contains("rigName  [UILabel \"Swift\"]", win);
            string box = Play.After(t, "show UIRoot/RigFactoryWin/maskPanel/rigInfoPanel/makeRigBox");
            Assert.Contains("costGameMoney  [UILabel \"3000\"]", box);
            // Owned versus required materials, with 20 owned against 2 needed, so the build is not
            // refused.
            Assert.Contains("goodsNum  [UILabel \"20/2\"]", box);
            Assert.Contains("<- 10701 send_make_rig {\"rig_id\":101}", play.ServerLog);
            Assert.Contains("rigName  [UILabel \"Swift\"]", Play.After(t, "show UIRoot/NewItemWin"));
            Assert.Contains("\"49000\"", Play.After(t, "show UIRoot/SysWin/AnchorTop/gameMoneyNumLab"));
        }
    }

    [Fact]
    public void The_dock_strengthens_equipment_ranks_up_rerolls_and_scraps_ships()
    {
        using (Play play = new Play())
        {
            // The third list entry strengthens equipment slot 1 and rerolls it. After sorting with
            // rigSortBt2, the first entry is ranked up and the second is scrapped through two
            // destroy buttons.
            string t = play.Run(Play.Login + string.Format(Function, "rigBt") + @"
click UIRoot/StrengthenWin/rigListPanel/rigListBox/rigGridBox/rigFactoryList/ItemRigStrengthenList3
wait 1
click UIRoot/StrengthenWin/strengthenBox/openStrengthenBt
show UIRoot/StrengthenWin/strengthenBox/equipInfoBox
click UIRoot/StrengthenWin/strengthenBox/equipInfoBox/strengthenBt
wait 1
click UIRoot/StrengthenWin/strengthenBox/openWashBt
wait 1
click UIRoot/StrengthenWin/strengthenBox/equipWashBox/washBox1/washBt
wait 1
show UIRoot/StrengthenWin/strengthenBox/equipWashBox/readyWashBox/newWashBox
click UIRoot/StrengthenWin/strengthenBox/closeBt
click UIRoot/StrengthenWin/rigListPanel/rigSortBt2
click UIRoot/StrengthenWin/rigListPanel/rigListBox/rigGridBox/rigFactoryList/ItemRigStrengthenList1
wait 1
click UIRoot/StrengthenWin/strengthenBox/openLvUpBt
show UIRoot/StrengthenWin/strengthenBox/rigLvUpBox/rigQualityBox
click UIRoot/StrengthenWin/strengthenBox/rigLvUpBox/rigLvUpBt
wait 1
click UIRoot/StrengthenWin/strengthenBox/closeBt
click UIRoot/StrengthenWin/rigListPanel/rigListBox/rigGridBox/rigFactoryList/ItemRigStrengthenList2
wait 1
click UIRoot/StrengthenWin/strengthenBox/rigInfoBt
click UIRoot/StrengthenWin/strengthenBox/rigInfoBox/destroyBt
click UIRoot/StrengthenWin/destroyBox/destroyBt
wait 1
show UIRoot/StrengthenWin/rigListPanel
");
            string equip = Play.After(t, "show UIRoot/StrengthenWin/strengthenBox/equipInfoBox");
            Assert.Contains("equipName  [UILabel \"Light Cannon\"]", equip);
            Assert.Contains("qualityNumNext  [UILabel \"30.0/s\"]", equip);
            Assert.Contains("<- 11501 send_up_user_rig_equip {\"user_rig_id\":7001,\"posi\":1}", play.ServerLog);
            Assert.Contains("<- 11551 send_baptize_rig {\"user_rig_id\":7001,\"type\":1}", play.ServerLog);
            Assert.Contains("washName  [UILabel \"Hit +7.0%\"]", Play.After(t, "show UIRoot/StrengthenWin/strengthenBox/equipWashBox/readyWashBox/newWashBox"));
            Assert.Contains("qualityNumAfter  [UILabel \"260/s\"]", Play.After(t, "show UIRoot/StrengthenWin/strengthenBox/rigLvUpBox/rigQualityBox"));
            Assert.Contains("<- 11503 send_up_rig_rank {\"user_rig_id\":7002}", play.ServerLog);
            Assert.Contains("<- 11507 send_rig_cabin_ui_out {\"user_rig_id\":7004}", play.ServerLog);
            string list = Play.After(t, "show UIRoot/StrengthenWin/rigListPanel");
            // The ship count is one lower after the scrap, and the list's battle point total is
            // recomputed without the scrapped ship.
            Assert.Contains("rigMaxNum  [UILabel \"3/10\"]", list);
            Assert.Contains("battlePoint  [UILabel \"2800\"]", list);
            Assert.DoesNotContain("ItemRigStrengthenList2", list);
        }
    }

    [Fact]
    public void The_repair_task_opens_the_docks_which_finish_and_start_repairs()
    {
        using (Play play = new Play())
        {
            // The first task's goto button opens RepairWin. One repair is finished with items
            // after a confirmation, and another is started.
            string t = play.Run(Play.Login + @"
click UIRoot/SysWin/AnchorBottom/taskListBox/taskList/ItemSysWinTaskList1/gotoBt
wait 3
show UIRoot/RepairWin
click UIRoot/RepairWin/repairListBox/repairGridBox/repairList/ItemRepairList/repairingTip/finishBt
click UIRoot/ConfirmWin/confirmBt
wait 1
click UIRoot/RepairWin/repairListBox/repairGridBox/repairList/ItemRepairList/repairBt
wait 2
show UIRoot/RepairWin
");
            string win = Play.After(t, "show UIRoot/RepairWin");
            Assert.Contains("repairNum  [UILabel \"1/2\"]", win);
            Assert.Contains("itemNum  [UILabel \"4\"]", win);
            // Before the actions, 4 items are held and finishing costs 2.
            Assert.Contains("costItemNum  [UILabel \"2\"]", win);
            Assert.Contains("costMetal  [UILabel \"1200\"]", win);
            Assert.Contains("<- 11603 send_over_repair_rig {\"user_rig_id\":7001,\"is_money\":false}", play.ServerLog);
            Assert.Contains("<- 11602 send_repair_rig {\"user_rig_id\":7002}", play.ServerLog);
            // The second show is taken after both replies. Items fall from 4 to 2, and the next
            // finish costs 3. repairNum stays 1/2 because one repair ended and another began.
            string after = Play.After(t, "show UIRoot/RepairWin", 1);
            Assert.Contains("repairNum  [UILabel \"1/2\"]", after);
            Assert.Contains("itemNum  [UILabel \"2\"]", after);
            Assert.Contains("costItemNum  [UILabel \"3\"]", after);
        }
    }

    [Fact]
    public void Busy_heroes_low_ranks_low_friendship_and_too_few_credits_are_refused()
    {
        using (Play play = new Play())
        {
            // Sorting with shipSortBt2 brings a busy hero to the first entry. The second recruit
            // offer costs more credits than are held, and the famous hero still has 40 friendship.
            // Each refusal is shown and its cancel or close is clicked before the next window
            // opens.
            string t = play.Run(Play.Login + string.Format(Function, "heroBt") + @"
click UIRoot/HeroWin/shipSortListBt
click UIRoot/HeroWin/shipSortBox/shipSortListBg/shipSortBt2
click UIRoot/HeroWin/heroListBox/heroGridBox/heroList/ItemHeroWinHeroList
click UIRoot/HeroWin/heroInfoBox/changeRigBt
show UIRoot/TipWin
click UIRoot/HeroWin/washBt
show UIRoot/WordTipWin
click UIRoot/HeroWin/closeBt
wait 1
" + string.Format(Building, "employBox", "employBt") + @"
click UIRoot/EmployHeroWin/employBox2/employBox/employBt
show UIRoot/ConfirmWin
click UIRoot/ConfirmWin/cancelBt
click UIRoot/EmployHeroWin/closeBt
wait 1
" + string.Format(Building, "employBox", "challengeBt") + @"
click " + Challenge + @"giftBt
wait 2
click UIRoot/GeneralWin/employBt
show UIRoot/WordTipWin
");
            Assert.Contains("The hero is busy and cannot change now", Play.After(t, "show UIRoot/TipWin"));
            Assert.Contains("Only heroes of rank 3 and above can be reborn", Play.After(t, "show UIRoot/WordTipWin"));
            // Neither code reaches the server log, so both refusals came from the window's own
            // checks.
            Assert.DoesNotContain("<- 11002", play.ServerLog);
            Assert.DoesNotContain("<- 11009", play.ServerLog);
            Assert.Contains("Not enough credits. Buy some?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.DoesNotContain("<- 11802", play.ServerLog);
            // The second WordTipWin show belongs to the famous hero, whose friendship is below
            // 100.
            Assert.Contains("Friendship must reach 100 first", Play.After(t, "show UIRoot/WordTipWin", 1));
            Assert.DoesNotContain("<- 13901", play.ServerLog);
        }
    }

    [Fact]
    public void Too_few_materials_or_particles_and_a_busy_ships_hero_are_refused()
    {
        using (Play play = new Play())
        {
            // The second shipyard entry after sorting lacks materials, the third formation lacks
            // particles, and the first strengthen entry after sorting has a busy hero. Each should
            // be refused without a request being sent.
            string t = play.Run(Play.Login + string.Format(Building, "shipBox", "makeShipBt") + @"
click UIRoot/RigFactoryWin/rigSortBt2
click UIRoot/RigFactoryWin/maskPanel/rigFactoryPanel/rigFactoryListBox/rigFactoryGridBox/rigFactoryList/ItemRigFactoryList2
wait 2
click UIRoot/RigFactoryWin/maskPanel/rigInfoPanel/makeRigBox/makeRigBt
show UIRoot/WordTipWin
click UIRoot/RigFactoryWin/closeBt
wait 1
" + string.Format(Building, "warBox", "formationBt") + @"
click UIRoot/FormationWin/itemFormationList3
click UIRoot/FormationWin/formationInfoBox/lvUpBt
show UIRoot/ConfirmWin
click UIRoot/ConfirmWin/cancelBt
click UIRoot/FormationWin/closeBt
wait 1
" + string.Format(Function, "rigBt") + @"
click UIRoot/StrengthenWin/rigListPanel/rigSortBt2
click UIRoot/StrengthenWin/rigListPanel/rigListBox/rigGridBox/rigFactoryList/ItemRigStrengthenList1
wait 1
click UIRoot/StrengthenWin/strengthenBox/rigInfoBox/destroyBt
show UIRoot/WordTipWin
");
            Assert.Contains("Not enough materials", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("<- 10701", play.ServerLog);
            Assert.Contains("Not enough particles. Buy some?", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.DoesNotContain("<- 15501", play.ServerLog);
            // The scrap refusal is the second WordTipWin show in this script.
            Assert.Contains("The ship's hero is busy; it cannot be scrapped now", Play.After(t, "show UIRoot/WordTipWin", 1));
            Assert.DoesNotContain("<- 11507", play.ServerLog);
        }
    }

    [Fact]
    public void A_result_above_zero_shows_its_text_and_changes_nothing()
    {
        // Both replies are replaced with nonzero result codes. The 13905 reply still carries
        // atk_num 6, which must not be applied.
        using (Play play = new Play(s =>
        {
            s["tcp"]["11001"] = JsonMapper.ToObject("[{\"code\": 11001, \"type\": \"recv_hero_update_rig\", \"body\": {\"result\": 490}}]");
            s["tcp"]["13905"] = JsonMapper.ToObject("[{\"code\": 13905, \"type\": \"recv_buy_atk_hero_famous\", \"body\": {\"result\": 707, \"atk_num\": 6}}]");
        }))
        {
            string t = play.Run(Play.Login + string.Format(Function, "heroBt") + @"
click UIRoot/HeroWin/heroListBox/heroGridBox/heroList/ItemHeroListFree1_1
click UIRoot/HeroWin/heroInfoBox/boardRigBt
wait 1
click UIRoot/HeroWin/heroInfoBox/changeRigBox/changeRigListBox/changeRigGridBox/changeRigList/ItemRigHeroList2/rigClickBox
wait 1
show UIRoot/WordTipWin
show UIRoot/HeroWin/heroInfoBox/noRigTip
click UIRoot/HeroWin/closeBt
wait 1
" + string.Format(Building, "employBox", "challengeBt") + @"
click UIRoot/ChallengeWin/addChallengeTime
click UIRoot/ConfirmWin/confirmBt
wait 1
show UIRoot/WordTipWin
show UIRoot/ChallengeWin/challengeTime
");
            // Here the request is sent, so the refusal text below comes from the reply's result
            // code and not from a check in the window.
            Assert.Contains("<- 11001 send_hero_update_rig", play.ServerLog);
            Assert.Contains("The hero is busy and cannot change now", Play.After(t, "show UIRoot/WordTipWin"));
            // noRigTip staying active shows the hero is still without a ship after the failed
            // reply.
            Assert.DoesNotContain("no active object", Play.After(t, "show UIRoot/HeroWin/heroInfoBox/noRigTip"));
            Assert.Contains("No more challenges can be bought today", Play.After(t, "show UIRoot/WordTipWin", 1));
            // The count stays 3 instead of taking the reply's 6, because the result was nonzero.
            Assert.Contains("\"3\"", Play.After(t, "show UIRoot/ChallengeWin/challengeTime"));
        }
    }
}
