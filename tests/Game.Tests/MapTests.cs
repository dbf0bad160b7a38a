/*
 * Drives the game client through text scripts of clicks, taps, waits and "show" dumps, then checks
 * both the dumped widget text and the log of messages exchanged with a scripted server. Each test
 * builds one Play session, runs a single script that usually starts with Play.Login, and disposes
 * the session when done. Play.After cuts the dump that follows a named "show" command. An optional
 * index picks a later dump of the same path, so 1 means the second one. In ServerLog, "<-" lines
 * are requests the client sent with their JSON bodies, and "->" lines are replies it received.
 * Some tests first edit the scripted replies through the constructor's callback to force a cost, a
 * refusal or an extra message.
 */
using LitJson;
using Xunit;

// J30-J40: the world map and its areas, moving the city, inspecting and scouting map items,
// dispatching a fleet, the battle, marches, reports and replays, bookmarks, star exploration and
// cargo trading, each reached from the map or the city as a player reaches it.
public class MapTests
{
    /// <summary>
    /// Script prefix shared by most tests: it presses the map button and waits 6 seconds so the map
    /// and its items exist before any later click looks them up.
    /// </summary>
    const string ToMap = "click UIRoot/SysWin/AnchorTopRight/mapBt\nwait 6\n";
    /// <summary>
    /// Parent of the map items; each item is a child named map_ plus its id (map_1002, map_2004),
    /// and the number is what the requests below carry as id or one2.
    /// </summary>
    const string Items = "Map/mainLayer/rigLayer/";
    /// <summary>
    /// Box of action buttons that appears after a map item or empty cell is clicked; its buttons
    /// only exist once something is selected, so each press follows a click plus a wait.
    /// </summary>
    const string ActBox = "Map/mainLayer/mapItemActBox/";
    /// <summary>
    /// Row container of the fleet window's ship list; rows are ItemWarHeroList1, ItemWarHeroList2
    /// and so on, in list order.
    /// </summary>
    const string Ships = "UIRoot/WarWin/shipListBox/shipListGridBox/shipList/";

    /// <summary>
    /// Walks the map, the near list and the world map in one script. The first rigLayer and
    /// AnchorTopRight dumps are taken in area 1 and the second ones after entering area 2, which is
    /// why the later asserts pass index 1.
    /// </summary>
    [Fact]
    public void The_map_shows_its_items_the_near_list_and_the_world_map_jumps_to_another_area()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "show Map/mainLayer/rigLayer\nshow UIRoot/SysWin/AnchorTopRight\n"
                + "click UIRoot/SysWin/AnchorBottomRight/nearMapBt\nwait 1\nclick UIRoot/NearMapWin/nearSortBt2\nwait 1\nshow UIRoot/NearMapWin/nearListBox\nclick UIRoot/NearMapWin/closeBt\n"
                + "click UIRoot/SysWin/AnchorTopRight/worldMapBt\nwait 2\nclick UIRoot/WorldMapWin/AnchorCenter/stellarBox/movePanel/stellar2\nwait 1\n"
                + "show UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox\nclick UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox/enterBt\nwait 2.5\nshow UIRoot/MapTipWin\nshow UIRoot/SysWin/AnchorTopRight\n"
                + "show Map/mainLayer/rigLayer\n");

            // Dump of area 1's items, taken before any window opens on top of the map.
            string map = Play.After(t, "show Map/mainLayer/rigLayer");
            Assert.Contains("mapItemLvBg  [UISprite MapTipIcon11]", map);
            Assert.Contains("mapItemName  [UILabel \"Raider\"]", map);
            Assert.Contains("mapItemLv  [UILabel \"Lv.9\"]", map);
            Assert.Contains("nameLab  [UILabel \"Gate to Cygnus Arm\"]", map);
            Assert.Contains("mapItemState  [UILabel \"Marching [", map);
            // The label mixes colour markup with the area name, so the assert matches the raw
            // markup string.
            Assert.Contains("coordinateLab  [UILabel \"[FFFF00]Orion Arm[-] (0,0)\"]", Play.After(t, "show UIRoot/SysWin/AnchorTopRight"));
            // The near list is dumped after sort button 2 is pressed. Pirate Den is an area 1 item
            // (see the fleet test), yet this list must not show it.
            string near = Play.After(t, "show UIRoot/NearMapWin/nearListBox");
            Assert.Contains("userName  [UILabel \"Metal Belt\"]", near);
            Assert.Contains("userName  [UILabel \"Particle Cloud\"]", near);
            Assert.DoesNotContain("Pirate Den", near);
            string info = Play.After(t, "show UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox");
            Assert.Contains("stellarNameLab  [UILabel \"Cygnus Arm\"]", info);
            Assert.Contains("taxRateNumLab  [UILabel \"8%\"]", info);
            Assert.Contains("ascriptionStarGateLab  [UILabel \"Star Wolves\"]", info);
            Assert.Contains("exploreNumLab  [UILabel \"10.0%\"]", info);
            // Clicking a star and entering it both send area 2: one request for the info box and
            // one for the city list that fills the new map.
            Assert.Contains("<- 12001 send_get_area_detailed_info {\"map_area_id\":2}", play.ServerLog);
            Assert.Contains("<- 20007 send_map_ui_get_city_list {\"map_area_id\":2}", play.ServerLog);
            // Second dump of AnchorTopRight, taken after the jump; the coordinate label now names
            // Cygnus Arm.
            Assert.Contains("Cygnus Arm[-]", Play.After(t, "show UIRoot/SysWin/AnchorTopRight", 1));
            string tip = Play.After(t, "show UIRoot/MapTipWin");
            Assert.Contains("nameLab  [UILabel \"Cygnus Arm area\"]", tip);
            Assert.Contains("areaTipLab  [UILabel \"Safe area\"]", tip);
            Assert.Contains("occupyLab  [UILabel \"No league holds this area\"]", tip);
            // Second rigLayer dump, taken after the jump. It must hold area 2's items and none of
            // area 1's, so the old items are cleared rather than kept.
            string area2 = Play.After(t, "show Map/mainLayer/rigLayer", 1);
            Assert.Contains("mapItemName  [UILabel \"Cygnus Gate\"]", area2);
            Assert.Contains("mapItemName  [UILabel \"Cygnus Raiders\"]", area2);
            Assert.DoesNotContain("Pirate Den", area2);
        }
    }

    /// <summary>
    /// One script covers a city move, zooming, an empty-space target and ship info. map_1001 is
    /// dumped twice, while the move runs and after moveBt is pressed a second time.
    /// </summary>
    [Fact]
    public void Moving_the_city_asks_the_cost_then_moves_and_stops()
    {
        using (Play play = new Play())
        {
            // The tap coordinates are screen pixels on the drag layer; the existing comment below
            // traces them to map cell (2,1).
            string t = play.Run(Play.Login + ToMap + "tap Map/dragLayer 1000 600\nwait 1\nshow UIRoot/SysWin/AnchorTopRight/coordinateLab\n"
                + "show Map/mainLayer/mapItemActBox\nclick " + ActBox + "moveBt\nwait 2\nshow " + Items + "map_1001\n"
                + "click Map/dragLayer\nwait 1\nclick " + ActBox + "moveBt\nwait 2\nshow " + Items + "map_1001\n"
                + "show UIRoot/UIMainCamera\npinch 400 300\nshow UIRoot/UIMainCamera\n"
                + "click Map/dragLayer\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nshow UIRoot/WarWin/mapWarBox\n"
                + "click " + Ships + "ItemWarHeroList1/shipInfoBt\nwait 1\nshow UIRoot/ShipInfoWin/rigInfoBox/rigBigImg\nclick UIRoot/ShipInfoWin/rigInfoCutBox/closeBt\nwait 1\n"
                + "click " + Ships + "ItemWarHeroList2/shipInfoBt\nwait 1\nshow UIRoot/ShipInfoWin/rigInfoBox/rigBigImg\n");

            // the view starts on the city at (120,80): a tap 360,240 pixels off the centre picks (480,320), cell (2,1)
            Assert.Contains("coordinateLab  [UILabel \"[FFFF00]Orion Arm[-] (2,1)\"]", Play.After(t, "show UIRoot/SysWin/AnchorTopRight/coordinateLab"));
            Assert.Contains("costNum  [UILabel \"1200\"]", Play.After(t, "show Map/mainLayer/mapItemActBox"));
            // The cost query (10809) must go out before the move itself (10807), and both carry
            // the tapped point 480,320 in area 1. Only the field order differs between the two
            // bodies.
            Assert.Contains("<- 10809 send_map_ui_move_user_city_res {\"map_area_id\":1,\"x\":480,\"y\":320}", play.ServerLog);
            Assert.Contains("<- 10807 send_map_ui_move_user_city {\"x\":480,\"y\":320,\"map_area_id\":1}", play.ServerLog);
            // Camera size 1 before the pinch and about 2.57 after it. The second assert matches a
            // prefix, so trailing digits do not matter.
            Assert.Contains("UIMainCamera  [Camera size 1]", Play.After(t, "show UIRoot/UIMainCamera"));
            Assert.Contains("UIMainCamera  [Camera size 2.57", Play.After(t, "show UIRoot/UIMainCamera", 1));
            Assert.Contains("shieldTimeLab  [UILabel \"[46C714]Moving[-]\"]", Play.After(t, "show " + Items + "map_1001"));
            // A bodiless 10810 is sent after the second moveBt press. In the second dump of
            // map_1001 the Moving label is gone.
            Assert.Contains("<- 10810 (no body)", play.ServerLog);
            Assert.DoesNotContain("Moving", Play.After(t, "show " + Items + "map_1001", 1));
            // an empty spot is a target too: the fleet goes to empty space
            Assert.Contains("enemyName  [UILabel \"Empty space\"]", Play.After(t, "show UIRoot/WarWin/mapWarBox"));
            // the ship info of each ship type shows its picture
            Assert.Contains("rigBigImg  [UITexture rig11_big]", Play.After(t, "show UIRoot/ShipInfoWin/rigInfoBox/rigBigImg"));
            // Index 1 picks the ShipInfoWin dump made after the second ship's info button, so each
            // ship type must load its own picture instead of reusing the first.
            Assert.Contains("rigBigImg  [UITexture rig12_big]", Play.After(t, "show UIRoot/ShipInfoWin/rigInfoBox/rigBigImg", 1));
        }
    }

    /// <summary>
    /// The first scripted 10808 reply is changed so the flight asks for 50 gold. That makes the
    /// client show a gold confirm, and the confirm triggers a second paid request.
    /// </summary>
    [Fact]
    public void Flying_into_a_war_area_is_confirmed_and_then_paid()
    {
        using (Play play = new Play(s => s["tcp"]["10808"][0]["body"]["need_money"] = 50))
        {
            // stellar3 is the war area. Entering it brings up the AreaTipWin warning, which must
            // be confirmed before the move is asked for.
            string t = play.Run(Play.Login + ToMap + "click UIRoot/SysWin/AnchorTopRight/worldMapBt\nwait 2\nclick UIRoot/WorldMapWin/AnchorCenter/stellarBox/movePanel/stellar3\nwait 1\n"
                + "click UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox/enterBt\nwait 3\nclick Map/dragLayer\nwait 1\nclick " + ActBox + "flyBt\nwait 1\n"
                + "click UIRoot/AreaTipWin/areaTipBox/confirmBt\nwait 2\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\n");

            // the spot tapped in area 3 is where the view stands after the jump, at the area's port
            Assert.Contains("<- 10808 send_move_user_city_paymoney {\"map_area_id\":3,\"x\":1160,\"y\":1040,\"is_money\":false}", play.ServerLog);
            // The 50 from the patched reply appears in the confirm text, which shows the amount
            // comes from the server reply and not from a local table.
            Assert.Contains("confirmInfo  [UILabel \"Flying there costs 50 gold. Fly now?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            // The same request is repeated with is_money true only after ConfirmWin's confirm, so
            // the unpaid attempt must come first in the log.
            Assert.Contains("<- 10808 send_move_user_city_paymoney {\"map_area_id\":3,\"x\":1160,\"y\":1040,\"is_money\":true}", play.ServerLog);
        }
    }

    /// <summary>
    /// The move-cost reply is patched to ask for 30000 particles, more than the logged-in player
    /// holds.
    /// </summary>
    [Fact]
    public void A_move_costing_more_particles_than_held_is_refused()
    {
        using (Play play = new Play(s => s["tcp"]["10809"][0]["body"]["particle"] = 30000))
        {
            string t = play.Run(Play.Login + ToMap + "click Map/dragLayer\nwait 1\nclick " + ActBox + "moveBt\nwait 1\nshow UIRoot/WordTipWin\n");

            // The refusal is shown locally as a word tip. The next assert checks that the actual
            // move request 10807 was never sent.
            Assert.Contains("tipInfo  [UILabel \"Not enough particles\"]", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("<- 10807", play.ServerLog);
        }
    }

    /// <summary>
    /// Opens a base's info window, scouts it, then opens a star gate (map_101) to check that the
    /// same window copes with an item that has no picture.
    /// </summary>
    [Fact]
    public void Inspecting_a_base_shows_its_fleet_and_scouting_refreshes_it()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nshow UIRoot/UserInfoWin\n"
                + "click UIRoot/UserInfoWin/spyBt\nwait 2\nshow UIRoot/UserInfoWin/spyBt\nclick UIRoot/UserInfoWin/closeBt\nwait 1\n"
                + "click " + Items + "map_101/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nshow UIRoot/UserInfoWin/userTitle\n");

            string info = Play.After(t, "show UIRoot/UserInfoWin");
            Assert.Contains("userTitle  [UILabel \"Base\"]", info);
            Assert.Contains("userName  [UILabel \"Raider\"]", info);
            Assert.Contains("userMetal  [UILabel \"8000\"]", info);
            Assert.Contains("battlePoint  [UILabel \"9800\"]", info);
            Assert.Contains("rigName  [UILabel \"Swift\"]", info);
            Assert.Contains("hpNum  [UILabel \"2400/3000\"]", info);
            Assert.Contains("rigName  [UILabel \"Lancer\"]", info);
            // Opening the window sends the free probe_map_info (12802). Pressing spyBt sends the
            // probe itself (12801) with is_money false, for item 1002 of map sort 1.
            Assert.Contains("<- 12802 send_map_ui_probe_map_info {\"id\":1002,\"map_sort_id\":1}", play.ServerLog);
            Assert.Contains("<- 12801 send_map_ui_probe {\"id\":1002,\"map_sort_id\":1,\"is_money\":false}", play.ServerLog);
            // After scouting, the spy button shows a cooldown countdown. Only the prefix "00:04:5"
            // is matched, so a few seconds passing before the dump still passes.
            Assert.Contains("spyTime  [UILabel \"00:04:5", Play.After(t, "show UIRoot/UserInfoWin/spyBt"));
            // the star gate has no picture of its own: the window opens without one
            Assert.Contains("userTitle  [UILabel \"Star gate\"]", Play.After(t, "show UIRoot/UserInfoWin/userTitle"));
        }
    }

    /// <summary>
    /// Four kinds of map item each open their own window: event (map_1006), boss (map_1007) and
    /// mine (map_1004). The message button then opens the cargo sightings.
    /// </summary>
    [Fact]
    public void Events_bosses_mines_and_cargo_sightings_open_their_windows()
    {
        using (Play play = new Play())
        {
            // Path into the first mine row's team entry; heroImg is clicked first so that its
            // actBox and info button appear.
            const string Team = "UIRoot/MineWin/mineListBox/mineListGridBox/mine1/itemMineTeamList/";
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1006/mapItemTexture\nwait 1\nclick " + ActBox + "eventBt\nwait 2\nshow UIRoot/EventWin\nclick UIRoot/EventWin/closeBt\n"
                + "click " + Items + "map_1007/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nshow UIRoot/BossWin\nclick UIRoot/BossWin/closeBt\n"
                + "click " + Items + "map_1004/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nshow UIRoot/MineWin\nclick " + Team + "heroImg\nclick " + Team + "actBox/infoBt\nwait 2\n"
                + "show UIRoot/MineWin/mineListBox/rigListBox\nclick UIRoot/MineWin/closeBt\nwait 1\n"
                + "click UIRoot/SysWin/AnchorBottomLeft/leftFunctionList/messageBt\nwait 1\nshow UIRoot/InformationWin\n");

            string ev = Play.After(t, "show UIRoot/EventWin");
            Assert.Contains("npcName  [UILabel \"Captain Mira\"]", ev);
            Assert.Contains("eventTarget  [UILabel \"Defeat the pirate escort\"]", ev);
            Assert.Contains("goodsNum  [UILabel \"5000\"]", ev);
            // The event window asks the server for the event by its map id, 1006.
            Assert.Contains("<- 13400 send_get_map_event_info {\"map_id\":1006}", play.ServerLog);
            string boss = Play.After(t, "show UIRoot/BossWin");
            Assert.Contains("bossName  [UILabel \"Void Titan\"]", boss);
            Assert.Contains("battlePoint  [UILabel \"4100\"]", boss);
            Assert.Contains("warBt  [UIButton enabled]", boss);
            string mine = Play.After(t, "show UIRoot/MineWin");
            Assert.Contains("mineName  [UILabel \"Metal Belt\"]", mine);
            Assert.Contains("mineTime  [UILabel \"1h 0m\"]", mine);
            Assert.Contains("battleLabel  [UILabel \"Held\"]", mine);
            Assert.Contains("pickBt  [UIButton enabled]", mine);
            // The mine window asks for the mine by its map id. The team request that follows uses
            // mission 3001, taken from this mine's data rather than the map id.
            Assert.Contains("<- 13200 send_map_res_data_get_mine_info {\"map_id\":1004}", play.ServerLog);
            // the ships of the team holding the belt
            Assert.Contains("<- 13202 send_map_res_data_get_team_list {\"mission_id\":3001}", play.ServerLog);
            string team = Play.After(t, "show UIRoot/MineWin/mineListBox/rigListBox");
            Assert.Contains("armyName  [UILabel \"Swift\"]", team);
            Assert.Contains("hpNum  [UILabel \"2400/3000\"]", team);
            Assert.Contains("armyName  [UILabel \"Lancer\"]", team);
            // The cargo sightings are read from InformationWin, opened through the message button
            // after the mine window closes.
            string ships = Play.After(t, "show UIRoot/InformationWin");
            // Each sighting label joins the owner and the cargo name with a dash, e.g.
            // "Raider-Cargo Run".
            Assert.Contains("shipInfoLab  [UILabel \"Raider-Cargo Run\"]", ships);
            Assert.Contains("shipInfoLab  [UILabel \"Raider-Salvage Haul\"]", ships);
        }
    }

    /// <summary>
    /// The full dispatch path: pick two ships (the second needs an instant repair), confirm, check
    /// the march box, send, and then find the march on the map.
    /// </summary>
    [Fact]
    public void Dispatching_a_fleet_sends_its_ships_and_the_fleet_marches_on_the_map()
    {
        using (Play play = new Play())
        {
            string ships = "UIRoot/WarWin/shipListBox/shipListGridBox/shipList/";
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1003/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nshow UIRoot/WarWin/shipListBox\n"
                + "click " + ships + "ItemWarHeroList1/heroRig\nwait 2\nclick " + ships + "ItemWarHeroList2/heroRig\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/WarWin/mapWarBox\n"
                + "click UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 3\nshow " + Items + "map_2004\nshow UIRoot/BattleTipWin\n");

            string list = Play.After(t, "show UIRoot/WarWin/shipListBox");
            Assert.Contains("heroImg  [UISprite hero1]", list);
            Assert.Contains("battlePoint  [UILabel \"4100\"]", list);
            Assert.Contains("repairTip", list);
            // the ship under repair is repaired at once with a kit, and then joins the fleet
            Assert.Contains("Use 1 repair kits to finish the repair now?", Play.After(t, "show UIRoot/ConfirmWin"));
            // The instant repair names ship 8002 and pays with kits, not gold (is_money false).
            Assert.Contains("<- 10612 send_team_over_repair_rig {\"user_rig_id\":8002,\"is_money\":false}", play.ServerLog);
            string box = Play.After(t, "show UIRoot/WarWin/mapWarBox");
            Assert.Contains("enemyName  [UILabel \"Pirate Den\"]", box);
            Assert.Contains("enemyPlace  [UILabel \"Orion Arm(7,4)\"]", box);
            Assert.Contains("costParticle  [UILabel \"800\"]", box);
            Assert.Contains("warTime  [UILabel \"00:01:35\"]", box);
            // Both chosen ships travel in the fleet, in click order: 9001, then the repaired 9002.
            Assert.Contains("\"hero_id_list\":[9001,9002]", play.ServerLog);
            // one2 carries the attacked map item's id 1003. Area 1 and formation 1 are sent with
            // it, and the whole prefix must match field by field.
            Assert.Contains("<- 10602 send_team_atk_map_goods {\"atk_info\":{\"one2\":1003,\"one3\":0,\"one4\":0,\"item_id\":0,\"formation_id\":1,\"map_area_id\":1,\"team_id\":0,\"hero_id_list\":[9001,9002]", play.ServerLog);
            // map_2004 is the marching fleet drawn on the map. Its countdown is matched only down
            // to the minute, so clock drift does not fail the test.
            Assert.Contains("mapItemState  [UILabel \"Attacking [00:01:", Play.After(t, "show " + Items + "map_2004"));
            Assert.Contains("tipInfo  [UILabel \"Pilot's fleet is on its way to Pirate Den\"]", Play.After(t, "show UIRoot/BattleTipWin"));
        }
    }

    /// <summary>
    /// map_1010 is a battle already in progress. The attack button first opens ChooseBattleWin, and
    /// only after a side is picked does the fleet window open.
    /// </summary>
    [Fact]
    public void Joining_a_running_battle_picks_a_side_first()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1010/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 1\nshow UIRoot/ChooseBattleWin\n"
                + "click UIRoot/ChooseBattleWin/attackSideChooseBt\nwait 2\nclick UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\n"
                + "click UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 2\n");

            string side = Play.After(t, "show UIRoot/ChooseBattleWin");
            Assert.Contains("userName  [UILabel \"Raider\"]", side);
            Assert.Contains("userName  [UILabel \"Nova\"]", side);
            // The join request is 10605, not the plain attack 10602. It names 5002 and sends one3
            // as 1 after the attack-side button.
            Assert.Contains("<- 10605 send_team_add_battle {\"atk_info\":{\"one2\":5002,\"one3\":1,", play.ServerLog);
        }
    }

    /// <summary>
    /// The callback patches two replies at once. The probe result becomes 455, and the march cost
    /// becomes 50000 particles.
    /// </summary>
    [Fact]
    public void Refusals_on_the_map_show_the_games_tips()
    {
        using (Play play = new Play(s =>
        {
            // With this result code the probe must end in the radar cooldown tip, which the first
            // assert below checks.
            s["tcp"]["12801"][0]["body"]["result"] = 455;
            // The inflated particle cost is what the march box must display and what the dispatch
            // must refuse.
            s["tcp"]["10604"][0]["body"]["need_particle"] = 50000;
        }))
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nclick UIRoot/UserInfoWin/spyBt\nwait 1\n"
                + "show UIRoot/WordTipWin\nclick UIRoot/UserInfoWin/closeBt\nwait 1\nclick " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 1\nshow UIRoot/TalkWin\n"
                + "click " + Items + "map_1003/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nclick UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\n"
                + "show UIRoot/WarWin/mapWarBox\nclick UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 1\nshow UIRoot/WordTipWin\n");

            Assert.Contains("Your radar is still cooling down", Play.After(t, "show UIRoot/WordTipWin"));
            // Attacking the base at map_1002 in the safe area is refused through TalkWin, and no
            // attack request 10601 goes out.
            Assert.Contains("Bases cannot be attacked in a safe area", Play.After(t, "show UIRoot/TalkWin"));
            Assert.DoesNotContain("<- 10601", play.ServerLog);
            Assert.Contains("costParticle  [UILabel \"50000\"]", Play.After(t, "show UIRoot/WarWin/mapWarBox"));
            // Index 1 is the second WordTipWin dump, taken after the march button. The refusal
            // here must stop the 10602 send.
            Assert.Contains("Not enough particles", Play.After(t, "show UIRoot/WordTipWin", 1));
            Assert.DoesNotContain("<- 10602", play.ServerLog);
        }
    }

    /// <summary>
    /// Recalls a marching fleet, then brings the returning fleet home at once by buying a warp
    /// beacon. The list is dumped before, between and after the two actions.
    /// </summary>
    [Fact]
    public void The_march_list_recalls_a_fleet_and_brings_it_home_at_once()
    {
        using (Play play = new Play())
        {
            string rows = "UIRoot/BattleListWin/battleListBox/battleListGridBox/battleList/";
            string t = play.Run(Play.Login + ToMap + "click UIRoot/SysWin/AnchorRight/battleListBt\nwait 2\nshow UIRoot/BattleListWin\n"
                + "click " + rows + "ItemBattleListWinBattleList/callBackBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/BattleListWin\n"
                + "click " + rows + "ItemBattleListWinBattleList/callBackQuickBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/BattleListWin\nshow Map/mainLayer/rigLayer\n");

            string list = Play.After(t, "show UIRoot/BattleListWin");
            // Places and states join area and colour-tagged cell, e.g. "Orion
            // Arm[FFFF00](7,4)[-]", so the asserts match the raw markup.
            Assert.Contains("battlePlace  [UILabel \"Orion Arm[FFFF00](7,4)[-]\"]", list);
            Assert.Contains("battleState  [UILabel \"Marching - Orion Arm[FFFF00](0,0)[-]\"]", list);
            Assert.Contains("battleState  [UILabel \"Gathering - Orion Arm[FFFF00](5,2)[-]\"]", list);
            Assert.Contains("enterBattleBt  [UIButton enabled]", list);
            Assert.Contains("confirmInfo  [UILabel \"Call this fleet back?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 20019 send_re_call {\"mission_id\":2001}", play.ServerLog);
            // After the recall, mission 2001 reads Returning at (5,3). The final dump must no
            // longer contain that cell.
            Assert.Contains("battleState  [UILabel \"Returning - Orion Arm[FFFF00](5,3)[-]\"]", Play.After(t, "show UIRoot/BattleListWin", 1));
            // The quick return buys the beacon first (shop item 206, one unit). Only then does it
            // send come_back_fast for the same mission 2001.
            Assert.Contains("confirmInfo  [UILabel \"Buy Warp beacon for 40 gold?\"]", Play.After(t, "show UIRoot/ConfirmWin", 1));
            Assert.Contains("<- 11901 send_buy_shop {\"id\":206,\"num\":1}", play.ServerLog);
            Assert.Contains("<- 13207 send_come_back_fast {\"mission_id\":2001}", play.ServerLog);
            Assert.DoesNotContain("(5,3)", Play.After(t, "show UIRoot/BattleListWin", 2));
            // The fleet is also gone from the map layer, not only from the list.
            Assert.DoesNotContain("map_2001", Play.After(t, "show Map/mainLayer/rigLayer"));
        }
    }

    /// <summary>
    /// UnderAttackWin is already open right after login, so the script dumps and closes it before
    /// opening the report list. The report tabs are then walked in order: attack, defence, world,
    /// and back to attack to share.
    /// </summary>
    [Fact]
    public void Reports_list_attacks_defences_and_world_battles_and_are_shared()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + "show UIRoot/UnderAttackWin\nclick UIRoot/UnderAttackWin/closeBt\nclick UIRoot/SysWin/AnchorBottomLeft/leftFunctionList/battleReportListBt\nwait 2\n"
                + "show UIRoot/BattleReportListWin/reportListBox\nclick UIRoot/BattleReportListWin/defReportBt\nwait 1\nshow UIRoot/BattleReportListWin/reportListBox\n"
                + "click UIRoot/BattleReportListWin/worldReportBt\nwait 1\nshow UIRoot/BattleReportListWin/worldReportBox\nclick UIRoot/BattleReportListWin/atkReportBt\nwait 1\n"
                + "click UIRoot/BattleReportListWin/reportListBox/reportListGridBox/reportList/ItemBattleReportList/shareReportBt\nclick UIRoot/BattleReportListWin/chooseChannelBox/worldChatBt\nwait 1\n");

            string away = Play.After(t, "show UIRoot/UnderAttackWin");
            Assert.Contains("attackUserName  [UILabel \"Raider\"]", away);
            Assert.Contains("attackUserName  [UILabel \"Nova\"]", away);
            Assert.Contains("lostMetal  [UILabel \"3000\"]", away);
            // First reportListBox dump, made on the attack tab. It must not hold Raider, who
            // appears only as an attacker on the defence tab.
            string atk = Play.After(t, "show UIRoot/BattleReportListWin/reportListBox");
            Assert.Contains("enemyName  [UILabel \"Pirate Den\"]", atk);
            Assert.Contains("enemyName  [UILabel \"Pirate Outpost\"]", atk);
            Assert.Contains("battleStateImg  [UISprite WIN]", atk);
            Assert.Contains("killArmyImg  [UISprite rig101]", atk);
            Assert.DoesNotContain("Raider", atk);
            // Second reportListBox dump, made after switching to the defence tab.
            string def = Play.After(t, "show UIRoot/BattleReportListWin/reportListBox", 1);
            Assert.Contains("enemyName  [UILabel \"Raider\"]", def);
            Assert.Contains("battleStateImg  [UISprite LOSE]", def);
            Assert.Contains("lostMetalNum  [UILabel \"3000\"]", def);
            string world = Play.After(t, "show UIRoot/BattleReportListWin/worldReportBox");
            Assert.Contains("atkUserName  [UILabel \"Nova\"]", world);
            Assert.Contains("atkUserName  [UILabel \"Orin\"]", world);
            // Sharing the first attack report to world chat sends its battle id 5001 with
            // chat_sort 0.
            Assert.Contains("<- 11401 send_report_share_battle {\"battle_id\":5001,\"chat_sort\":0}", play.ServerLog);
        }
    }

    /// <summary>
    /// Creates a bookmark from map_1004, renames it and changes its icon, then deletes the first
    /// row. Every step goes through the same 16501 request with different flags.
    /// </summary>
    [Fact]
    public void Bookmarking_a_map_item_lists_it_and_edits_and_deletes_bookmarks()
    {
        using (Play play = new Play())
        {
            string rows = "UIRoot/PositionListWin/positionBox/positionListBox/positionGridPanel/positionList/";
            // The "type" command fills the name input with "Belt home" before icon 3 and confirm
            // are clicked.
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1004/mapItemTexture\nwait 1\nclick " + ActBox + "positionBt\nwait 2\nshow UIRoot/PositionListWin\n"
                + "type UIRoot/PositionListWin/editPositionBox/nameInput Belt home\nclick UIRoot/PositionListWin/editPositionBox/positionIconBt3\nclick UIRoot/PositionListWin/editPositionBox/confirmBt\nwait 1\n"
                + "click " + rows + "ItemPositionListWinPositionList/delBt\nwait 1\nshow " + rows.TrimEnd('/') + "\n");

            string list = Play.After(t, "show UIRoot/PositionListWin");
            Assert.Contains("positionNameLab  [UILabel \"Pirate Den\"]", list);
            Assert.Contains("positionIcon  [UISprite PositionIcon3]", list);
            Assert.Contains("positionNameLab  [UILabel \"Metal Belt\"]", list);
            // The edit box starts filled with the clicked item's name, which is why the first save
            // sends "Metal Belt".
            Assert.Contains("nameInput  [UIInput \"Metal Belt\"]", list);
            // A fresh bookmark is sent with is_edit and is_del both false, the item's cell (4,3)
            // in area 1, and icon 1.
            Assert.Contains("<- 16501 send_edit_record_posi {\"record_posi_info\":{\"x\":4,\"y\":3,\"map_area_id\":1,\"info\":\"Metal Belt\",\"icon\":1},\"is_edit\":false,\"is_del\":false}", play.ServerLog);
            Assert.Contains("<- 16501 send_edit_record_posi {\"record_posi_info\":{\"x\":4,\"y\":3,\"map_area_id\":1,\"info\":\"Belt home\",\"icon\":3},\"is_edit\":true,\"is_del\":false}", play.ServerLog);
            // The delete names only the cell and area (7,4); name and icon go out empty and zero
            // with both flags true.
            Assert.Contains("<- 16501 send_edit_record_posi {\"record_posi_info\":{\"x\":7,\"y\":4,\"map_area_id\":1,\"info\":\"\",\"icon\":0},\"is_edit\":true,\"is_del\":true}", play.ServerLog);
            // rows.TrimEnd('/') turns the row prefix into the list's own path for the dump. The
            // deleted Pirate Den row must be gone from it.
            Assert.DoesNotContain("Pirate Den", Play.After(t, "show " + rows.TrimEnd('/')));
        }
    }

    /// <summary>
    /// Claims a fully explored planet's reward, then sends a fleet to explore a planet in another
    /// area along a chosen route. The first planet row is dumped again at the end.
    /// </summary>
    [Fact]
    public void Star_exploration_shows_areas_and_planets_and_claims_a_planet()
    {
        using (Play play = new Play())
        {
            const string Planets = "UIRoot/StarExplorationWin/starInfoListBox/starInfoGridBox/starInfoList/ItemStarExplorationWinStarInfoList/";
            // The first dump shows area and planet data before anything is claimed; its rewardBt
            // reads disabled there.
            string t = play.Run(Play.Login + ToMap + "click UIRoot/SysWin/AnchorBottomRight/exploreBt\nwait 2\nshow UIRoot/StarExplorationWin\n"
                + "click " + Planets + "starImg/rewardBt\nwait 2\nshow UIRoot/StarExplorationWin/starInfoListBox\n"
                + "click UIRoot/StarExplorationWin/starListBox/starGridBox/starList/ItemStarExplorationWinStarList#2\nwait 1\nclick " + Planets + "battleBt\nwait 2\n"
                + "click UIRoot/WarWin/mapWarBox/setRoadBt\nwait 2\nclick UIRoot/ChooseRoadWin/AnchorCenter/stellarBox/movePanel/stellar2\nwait 1\nclick UIRoot/ChooseRoadWin/AnchorBottomRight/confirmBt\nwait 2\n"
                + "click UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\nclick UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 2\n"
                + "show " + Planets.TrimEnd('/') + "\n");

            string win = Play.After(t, "show UIRoot/StarExplorationWin");
            Assert.Contains("explorationNumLab  [UILabel \"70.0%\"]", win);
            Assert.Contains("powerNumLab  [UILabel \"2500\"]", win);
            Assert.Contains("nameLab  [UILabel \"Cygnus Arm\"]", win);
            Assert.Contains("rewardBt  [UIButton disabled]", win);
            Assert.Contains("nameLab  [UILabel \"Vega\"]", win);
            Assert.Contains("starExplorationNumLab  [UILabel \"100%\"]", win);
            Assert.Contains("explorationStateLab  [UILabel \"Exploring\"]", win);
            // Claiming sends area_id 0 with planet 111, and the client then re-reads that planet;
            // after this the reward button is gone from the planet list.
            Assert.Contains("<- 11702 send_receive_explore {\"area_id\":0,\"planet_id\":111}", play.ServerLog);
            Assert.Contains("<- 11703 send_get_explore_planet_info {\"planet_id\":111}", play.ServerLog);
            Assert.DoesNotContain("rewardBt", Play.After(t, "show UIRoot/StarExplorationWin/starInfoListBox"));
            // a fleet sent to explore Deneb in Cygnus Arm: the planet's row shows it scouting
            Assert.Contains("<- 10621 send_team_begin_explore {\"atk_info\":{\"one2\":211,", play.ServerLog);
            Assert.Contains("<- 11703 send_get_explore_planet_info {\"planet_id\":211}", play.ServerLog);
            string deneb = Play.After(t, "show " + Planets.TrimEnd('/'));
            Assert.Contains("nameLab  [UILabel \"Deneb\"]", deneb);
            Assert.Contains("explorationStateLab  [UILabel \"Scouting\"]", deneb);
        }
    }

    /// <summary>
    /// Opens trading from the city's build panel, lists goods and buyer planets, buys a trade ship
    /// slot for gold, and sends a trade run.
    /// </summary>
    [Fact]
    public void Cargo_trading_lists_buyers_adds_a_trade_ship_and_sends_a_trade_run()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/tradingBox/buildBt\nwait 1\nclick UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/tradingBt\nwait 2\n"
                + "show UIRoot/TradingWin\nclick UIRoot/TradingWin/tradingListBox/tradingGridBox/tradingList/ItemTradingList1\nwait 1\nshow UIRoot/TradingWin/planetBox\n"
                + "click UIRoot/TradingWin/addTradingRigBt\nwait 1\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\nshow UIRoot/TradingWin/tradingRigNum\n"
                + "click UIRoot/TradingWin/planetBox/planetGridBox/planetList/ItemTradingWinPlanetList/goTradingBt\nwait 2\nclick UIRoot/SysWin/AnchorRight/battleListBt\nwait 2\n");

            // The first dump covers the goods list, a locked good's level gate, a countdown
            // matched by prefix, and the ship count before buying.
            string win = Play.After(t, "show UIRoot/TradingWin");
            Assert.Contains("tradingName  [UILabel \"Star grain\"]", win);
            Assert.Contains("tradingName  [UILabel \"Lens crystal\"]", win);
            Assert.Contains("lockLv  [UILabel \"Opens at Lv.20\"]", win);
            Assert.Contains("tradingTime  [UILabel \"00:01:5", win);
            Assert.Contains("tradingRigNum  [UILabel \"2/3\"]", win);
            string planets = Play.After(t, "show UIRoot/TradingWin/planetBox");
            Assert.Contains("planetNameLab  [UILabel \"Orion Port\"]", planets);
            Assert.Contains("tradingPrice  [UILabel \"1800\"]", planets);
            Assert.Contains("areaNameLab  [UILabel \"[FFFF00]Cygnus Arm[-]\"]", planets);
            Assert.Contains("confirmInfo  [UILabel \"Add a trade ship for 100 gold?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 13702 (no body)", play.ServerLog);
            // The bodiless 13702 buys the slot, and the count moves from 2/3 to 3/4.
            Assert.Contains("tradingRigNum  [UILabel \"3/4\"]", Play.After(t, "show UIRoot/TradingWin/tradingRigNum"));
            // The trade run names buyer 102 and good 1401.
            Assert.Contains("<- 10615 send_team_atk_cargo {\"atk_info\":{\"one2\":102,\"one3\":1401,", play.ServerLog);
            // the trade run shows on the map, and the session goes on
            string after = play.ServerLog.Substring(play.ServerLog.IndexOf("<- 10615"));
            // The refreshed city list for area 1 must include item 2008, the new trade fleet.
            Assert.Contains("-> 20007 recv_map_ui_get_city_list {\"map_area_id\":1,\"map_list\":[{\"id\":2008,", after);
            Assert.Contains("-> 11200 recv_get_mission_list", after);
        }
    }

    /// <summary>
    /// The second good's buyer sits in another area. battleRigBt opens the fleet window with a
    /// route button, and the route is chosen through ChooseRoadWin before sending.
    /// </summary>
    [Fact]
    public void A_trade_fleet_to_another_area_takes_a_chosen_route()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + "click UIRoot/CityWin/buildPanel/movePanel/tradingBox/buildBt\nwait 1\nclick UIRoot/CityWin/buildPanel/movePanel/buildButtonList/buildButtonGrid/tradingBt\nwait 2\n"
                + "click UIRoot/TradingWin/tradingListBox/tradingGridBox/tradingList/ItemTradingList2\nwait 1\nclick UIRoot/TradingWin/planetBox/planetGridBox/planetList/ItemTradingWinPlanetList/battleRigBt\nwait 2\n"
                + "show UIRoot/WarWin/mapWarBox\nclick UIRoot/WarWin/mapWarBox/setRoadBt\nwait 2\nclick UIRoot/ChooseRoadWin/AnchorCenter/stellarBox/movePanel/stellar2\nwait 1\n"
                + "click UIRoot/ChooseRoadWin/AnchorBottomRight/confirmBt\nwait 2\nclick UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\n"
                + "click UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 2\n");

            string box = Play.After(t, "show UIRoot/WarWin/mapWarBox");
            Assert.Contains("enemyName  [UILabel \"Cygnus Port\"]", box);
            Assert.Contains("setRoadBt  [UIButton enabled]", box);
            Assert.Contains("roadTipsLab", box);
            // Opening the route picker sends a bodiless 12000.
            Assert.Contains("<- 12000 (no body)", play.ServerLog);
            // A request with state 1 carries the chosen route as map_area_id_list [2]. Only the
            // end of its body is matched.
            Assert.Contains("\"map_area_id\":2,\"team_id\":0,\"state\":1,\"hero_id_list\":[9001],\"map_area_id_list\":[2]}", play.ServerLog);
            // The trade run itself repeats the route as to_map_area_id_list [2], naming buyer 202
            // and good 1402 in area 2.
            Assert.Contains("<- 10615 send_team_atk_cargo {\"atk_info\":{\"one2\":202,\"one3\":1402,\"one4\":0,\"item_id\":0,\"formation_id\":1,\"map_area_id\":2,\"team_id\":0,\"hero_id_list\":[9001],\"to_map_area_id_list\":[2]}}", play.ServerLog);
        }
    }

    [Fact]
    public void A_battle_opened_after_an_attack_plays_the_servers_actions_and_ends_with_the_report()
    {
        // the battle also calls a story talk line
        using (Play play = new Play(s => s["tcp"]["10200"].Add(JsonMapper.ToObject("{\"code\": 10260, \"type\": \"recv_battle_send_new_step\", \"body\": {\"new_step\": 1, \"sort_id\": 1}}"))))
        {
            // The waits give the battle time to load (4 s) and to finish (6 s) before the report
            // window is dumped.
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1003/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\n"
                + "click UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\nclick UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 2\n"
                + "show UIRoot/BattleWarningWin\nclick UIRoot/BattleWarningWin/enterBattleBt\nwait 4\nshow UIRoot/TalkWin\nshow Battle\nwait 6\nshow UIRoot/BattleReportWin\n");

            Assert.Contains("battleTip  [UILabel \"Your fleet reached Pirate Den: the battle is on!\"]", Play.After(t, "show UIRoot/BattleWarningWin"));
            // Entering the battle asks for battle 5001 with is_index false. The report request
            // 11300 later uses the same id.
            Assert.Contains("<- 10200 send_get_battle_info {\"is_index\":false,\"battle_id\":5001}", play.ServerLog);
            string battle = Play.After(t, "show Battle");
            // The Battle dump must show actions taken from the server's data: a skill count,
            // hit-point sprites at two levels, and a bullet object.
            Assert.Contains("skillNum  [UILabel \"x2\"]", battle);
            Assert.Contains("hpPro  [UISprite HPImg0]", battle);
            Assert.Contains("hpPro  [UISprite HPImg2]", battle);
            Assert.Contains("Bullet_101", battle);
            string talk = Play.After(t, "show UIRoot/TalkWin");
            Assert.Contains("talkNpc  [UITexture npc1]", talk);
            Assert.Contains("talkInfo  [UILabel \"Enemy scouts ahead. Hold the line!\"]", talk);
            Assert.Contains("<- 11300 send_get_battle_report {\"is_index\":false,\"battle_id\":5001}", play.ServerLog);
            string report = Play.After(t, "show UIRoot/BattleReportWin");
            Assert.Contains("battleWinImg", report);
            Assert.Contains("killArmyNum  [UILabel \"x1\"]", report);
            // The report shows the win image, one kill and the goods gained.
            Assert.Contains("goodsNum  [UILabel \"1200\"]", report);
        }
    }

    /// <summary>
    /// UnderAttackWin opens after login and is closed first, so the report list button can be
    /// reached.
    /// </summary>
    [Fact]
    public void A_report_with_a_replay_plays_it_and_shows_both_sides()
    {
        using (Play play = new Play())
        {
            // The replay runs for 6 s before its ships are dumped, then 12 s more so that the
            // report window has opened.
            string t = play.Run(Play.Login + "click UIRoot/UnderAttackWin/closeBt\nclick UIRoot/SysWin/AnchorBottomLeft/leftFunctionList/battleReportListBt\nwait 2\n"
                + "click UIRoot/BattleReportListWin/reportListBox/reportListGridBox/reportList/ItemBattleReportList/playBackBt\nwait 6\nshow Battle/mainLayer/rigLayer\nwait 12\nshow UIRoot/BattleReportWin\n");

            // The replay asks for the video of battle 5001. When it ends, it asks for the video
            // report of the same battle.
            Assert.Contains("<- 10252 send_get_battle_video {\"is_index\":false,\"battle_id\":5001}", play.ServerLog);
            Assert.Contains("rigLv  [UISprite rigLv1]", Play.After(t, "show Battle/mainLayer/rigLayer"));
            Assert.Contains("<- 11301 send_get_video_report {\"battle_id\":5001}", play.ServerLog);
            string report = Play.After(t, "show UIRoot/BattleReportWin");
            Assert.Contains("leagueName  [UILabel \"Pirate Den\"]", report);
            Assert.Contains("killRigNum  [UILabel \"2\"]", report);
            // The replay report names the other side and its ship kills, and shows the left side's
            // win image.
            Assert.Contains("leftWinImg", report);
        }
    }
}
