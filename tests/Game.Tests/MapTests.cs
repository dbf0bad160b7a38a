using Xunit;

// J30-J40: the world map and its areas, moving the city, inspecting and scouting map items,
// dispatching a fleet, the battle, marches, reports and replays, bookmarks, star exploration and
// cargo trading, each reached from the map or the city as a player reaches it.
public class MapTests
{
    const string ToMap = "click UIRoot/SysWin/AnchorTopRight/mapBt\nwait 6\n";
    const string Items = "Map/mainLayer/rigLayer/";
    const string ActBox = "Map/mainLayer/mapItemActBox/";

    [Fact]
    public void The_map_shows_its_items_the_near_list_and_the_world_map_jumps_to_another_area()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "show Map/mainLayer/rigLayer\nshow UIRoot/SysWin/AnchorTopRight\n"
                + "click UIRoot/SysWin/AnchorBottomRight/nearMapBt\nwait 1\nclick UIRoot/NearMapWin/nearSortBt2\nwait 1\nshow UIRoot/NearMapWin/nearListBox\nclick UIRoot/NearMapWin/closeBt\n"
                + "click UIRoot/SysWin/AnchorTopRight/worldMapBt\nwait 2\nclick UIRoot/WorldMapWin/AnchorCenter/stellarBox/movePanel/stellar2\nwait 1\n"
                + "show UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox\nclick UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox/enterBt\nwait 3\nshow UIRoot/SysWin/AnchorTopRight\n");

            string map = Play.After(t, "show Map/mainLayer/rigLayer");
            Assert.Contains("mapItemLvBg  [UISprite MapTipIcon11]", map);
            Assert.Contains("mapItemName  [UILabel \"Raider\"]", map);
            Assert.Contains("mapItemLv  [UILabel \"Lv.9\"]", map);
            Assert.Contains("nameLab  [UILabel \"Gate to Cygnus Arm\"]", map);
            Assert.Contains("mapItemState  [UILabel \"Marching [", map);
            Assert.Contains("coordinateLab  [UILabel \"[FFFF00]Orion Arm[-] (0,0)\"]", Play.After(t, "show UIRoot/SysWin/AnchorTopRight"));
            string near = Play.After(t, "show UIRoot/NearMapWin/nearListBox");
            Assert.Contains("userName  [UILabel \"Metal Belt\"]", near);
            Assert.Contains("userName  [UILabel \"Particle Cloud\"]", near);
            Assert.DoesNotContain("Pirate Den", near);
            string info = Play.After(t, "show UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox");
            Assert.Contains("stellarNameLab  [UILabel \"Cygnus Arm\"]", info);
            Assert.Contains("taxRateNumLab  [UILabel \"8%\"]", info);
            Assert.Contains("ascriptionStarGateLab  [UILabel \"Star Wolves\"]", info);
            Assert.Contains("exploreNumLab  [UILabel \"25.0%\"]", info);
            Assert.Contains("<- 12001 send_get_area_detailed_info {\"map_area_id\":2}", play.ServerLog);
            Assert.Contains("<- 20007 send_map_ui_get_city_list {\"map_area_id\":2}", play.ServerLog);
            Assert.Contains("Cygnus Arm[-]", Play.After(t, "show UIRoot/SysWin/AnchorTopRight", 1));
        }
    }

    [Fact]
    public void Moving_the_city_asks_the_cost_then_moves_and_stops()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "click Map/dragLayer\nwait 1\nshow Map/mainLayer/mapItemActBox\nclick " + ActBox + "moveBt\nwait 2\nshow " + Items + "map_1001\n"
                + "click Map/dragLayer\nwait 1\nclick " + ActBox + "moveBt\nwait 2\nshow " + Items + "map_1001\n");

            Assert.Contains("costNum  [UILabel \"1200\"]", Play.After(t, "show Map/mainLayer/mapItemActBox"));
            Assert.Contains("<- 10809 send_map_ui_move_user_city_res {\"map_area_id\":1,\"x\":1,\"y\":1}", play.ServerLog);
            Assert.Contains("<- 10807 send_map_ui_move_user_city {\"x\":1,\"y\":1,\"map_area_id\":1}", play.ServerLog);
            Assert.Contains("shieldTimeLab  [UILabel \"[46C714]Moving[-]\"]", Play.After(t, "show " + Items + "map_1001"));
            Assert.Contains("<- 10810 (no body)", play.ServerLog);
            Assert.DoesNotContain("Moving", Play.After(t, "show " + Items + "map_1001", 1));
        }
    }

    [Fact]
    public void Flying_into_a_war_area_is_confirmed_and_then_paid()
    {
        using (Play play = new Play(s => s["tcp"]["10808"][0]["body"]["need_money"] = 50))
        {
            string t = play.Run(Play.Login + ToMap + "click UIRoot/SysWin/AnchorTopRight/worldMapBt\nwait 2\nclick UIRoot/WorldMapWin/AnchorCenter/stellarBox/movePanel/stellar3\nwait 1\n"
                + "click UIRoot/WorldMapWin/AnchorCenter/stellarInfoBox/enterBt\nwait 3\nclick Map/dragLayer\nwait 1\nclick " + ActBox + "flyBt\nwait 1\n"
                + "click UIRoot/AreaTipWin/areaTipBox/confirmBt\nwait 2\nshow UIRoot/ConfirmWin\nclick UIRoot/ConfirmWin/confirmBt\nwait 2\n");

            // the spot tapped in area 3 is where the view stands after the jump, at the area's port
            Assert.Contains("<- 10808 send_move_user_city_paymoney {\"map_area_id\":3,\"x\":1160,\"y\":1040,\"is_money\":false}", play.ServerLog);
            Assert.Contains("confirmInfo  [UILabel \"Flying there costs 50 gold. Fly now?\"]", Play.After(t, "show UIRoot/ConfirmWin"));
            Assert.Contains("<- 10808 send_move_user_city_paymoney {\"map_area_id\":3,\"x\":1160,\"y\":1040,\"is_money\":true}", play.ServerLog);
        }
    }

    [Fact]
    public void A_move_costing_more_particles_than_held_is_refused()
    {
        using (Play play = new Play(s => s["tcp"]["10809"][0]["body"]["particle"] = 30000))
        {
            string t = play.Run(Play.Login + ToMap + "click Map/dragLayer\nwait 1\nclick " + ActBox + "moveBt\nwait 1\nshow UIRoot/WordTipWin\n");

            Assert.Contains("tipInfo  [UILabel \"Not enough particles\"]", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.DoesNotContain("<- 10807", play.ServerLog);
        }
    }

    [Fact]
    public void Inspecting_a_base_shows_its_fleet_and_scouting_refreshes_it()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nshow UIRoot/UserInfoWin\n"
                + "click UIRoot/UserInfoWin/spyBt\nwait 2\nshow UIRoot/UserInfoWin/spyBt\n");

            string info = Play.After(t, "show UIRoot/UserInfoWin");
            Assert.Contains("userTitle  [UILabel \"Base\"]", info);
            Assert.Contains("userName  [UILabel \"Raider\"]", info);
            Assert.Contains("userMetal  [UILabel \"8000\"]", info);
            Assert.Contains("battlePoint  [UILabel \"9800\"]", info);
            Assert.Contains("rigName  [UILabel \"Swift\"]", info);
            Assert.Contains("hpNum  [UILabel \"2400/3000\"]", info);
            Assert.Contains("rigName  [UILabel \"Lancer\"]", info);
            Assert.Contains("<- 12802 send_map_ui_probe_map_info {\"id\":1002,\"map_sort_id\":1}", play.ServerLog);
            Assert.Contains("<- 12801 send_map_ui_probe {\"id\":1002,\"map_sort_id\":1,\"is_money\":false}", play.ServerLog);
            Assert.Contains("spyTime  [UILabel \"00:04:5", Play.After(t, "show UIRoot/UserInfoWin/spyBt"));
        }
    }

    [Fact]
    public void Events_bosses_mines_and_cargo_sightings_open_their_windows()
    {
        using (Play play = new Play())
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1006/mapItemTexture\nwait 1\nclick " + ActBox + "eventBt\nwait 2\nshow UIRoot/EventWin\nclick UIRoot/EventWin/closeBt\n"
                + "click " + Items + "map_1007/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nshow UIRoot/BossWin\nclick UIRoot/BossWin/closeBt\n"
                + "click " + Items + "map_1004/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nshow UIRoot/MineWin\nclick UIRoot/MineWin/closeBt\nwait 1\n"
                + "click UIRoot/SysWin/AnchorBottomLeft/leftFunctionList/messageBt\nwait 1\nshow UIRoot/InformationWin\n");

            string ev = Play.After(t, "show UIRoot/EventWin");
            Assert.Contains("npcName  [UILabel \"Captain Mira\"]", ev);
            Assert.Contains("eventTarget  [UILabel \"Defeat the pirate escort\"]", ev);
            Assert.Contains("goodsNum  [UILabel \"5000\"]", ev);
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
            Assert.Contains("<- 13200 send_map_res_data_get_mine_info {\"map_id\":1004}", play.ServerLog);
            string ships = Play.After(t, "show UIRoot/InformationWin");
            Assert.Contains("shipInfoLab  [UILabel \"Raider-Cargo Run\"]", ships);
            Assert.Contains("shipInfoLab  [UILabel \"Raider-Salvage Haul\"]", ships);
        }
    }

    [Fact]
    public void Dispatching_a_fleet_sends_its_ships_and_the_fleet_marches_on_the_map()
    {
        using (Play play = new Play())
        {
            string ships = "UIRoot/WarWin/shipListBox/shipListGridBox/shipList/";
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1003/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nshow UIRoot/WarWin/shipListBox\n"
                + "click " + ships + "ItemWarHeroList1/heroRig\nwait 1\nclick " + ships + "ItemWarHeroList2/heroRig\nwait 2\nshow UIRoot/WarWin/mapWarBox\n"
                + "click UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 3\nshow " + Items + "map_2004\n");

            string list = Play.After(t, "show UIRoot/WarWin/shipListBox");
            Assert.Contains("heroImg  [UISprite hero1]", list);
            Assert.Contains("battlePoint  [UILabel \"4100\"]", list);
            string box = Play.After(t, "show UIRoot/WarWin/mapWarBox");
            Assert.Contains("enemyName  [UILabel \"Pirate Den\"]", box);
            Assert.Contains("enemyPlace  [UILabel \"Orion Arm(7,4)\"]", box);
            Assert.Contains("costParticle  [UILabel \"800\"]", box);
            Assert.Contains("warTime  [UILabel \"00:01:35\"]", box);
            Assert.Contains("\"hero_id_list\":[601,602]", play.ServerLog);
            Assert.Contains("<- 10602 send_team_atk_map_goods {\"atk_info\":{\"one2\":1003,\"one3\":0,\"one4\":0,\"item_id\":0,\"formation_id\":1,\"map_area_id\":1,\"team_id\":0,\"hero_id_list\":[601,602]", play.ServerLog);
            Assert.Contains("mapItemState  [UILabel \"Attacking [00:01:", Play.After(t, "show " + Items + "map_2004"));
        }
    }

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
            Assert.Contains("<- 10605 send_team_add_battle {\"atk_info\":{\"one2\":5002,\"one3\":1,", play.ServerLog);
        }
    }

    [Fact]
    public void Refusals_on_the_map_show_the_games_tips()
    {
        using (Play play = new Play(s =>
        {
            s["tcp"]["12801"][0]["body"]["result"] = 455;
            s["tcp"]["10604"][0]["body"]["need_particle"] = 50000;
        }))
        {
            string t = play.Run(Play.Login + ToMap + "click " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "lookArmyBt\nwait 2\nclick UIRoot/UserInfoWin/spyBt\nwait 1\n"
                + "show UIRoot/WordTipWin\nclick UIRoot/UserInfoWin/closeBt\nwait 1\nclick " + Items + "map_1002/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 1\nshow UIRoot/TalkWin\n"
                + "click " + Items + "map_1003/mapItemTexture\nwait 1\nclick " + ActBox + "attackArmyBt\nwait 2\nclick UIRoot/WarWin/shipListBox/shipListGridBox/shipList/ItemWarHeroList1/heroRig\nwait 2\n"
                + "show UIRoot/WarWin/mapWarBox\nclick UIRoot/WarWin/mapWarBox/mapGotoWarBt\nwait 1\nshow UIRoot/WordTipWin\n");

            Assert.Contains("Your radar is still cooling down", Play.After(t, "show UIRoot/WordTipWin"));
            Assert.Contains("Bases cannot be attacked in a safe area", Play.After(t, "show UIRoot/TalkWin"));
            Assert.DoesNotContain("<- 10601", play.ServerLog);
            Assert.Contains("costParticle  [UILabel \"50000\"]", Play.After(t, "show UIRoot/WarWin/mapWarBox"));
            Assert.Contains("Not enough particles", Play.After(t, "show UIRoot/WordTipWin", 1));
            Assert.DoesNotContain("<- 10602", play.ServerLog);
        }
    }
}
