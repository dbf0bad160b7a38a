/*
 * Static helpers for the game client, attached to a single MonoBehaviour whose Instance the
 * instance methods need in order to run coroutines. Most methods read configuration tables through
 * their GetList/GetObj accessors and player state held in Common and Data. They then either build
 * view data (Goods, EquipEff lists, formatted strings) or open and close NGUI windows, reusing a
 * window's Instance or loading its prefab with LoadRes and adding it under Main.Instance.
 * Navigation passes through shared Common fields: gotoTask, openBuildLvBox and the map helpers
 * write autoOpenWin, autoOpenBuildId and move targets, and autoOpenWin reads and clears them. Text
 * shown to the player comes from Inter, which forwards to Data's lookup.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Reflection;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.GZip;

public class IncClass : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, not Awake, so it stays null until this component's first frame. Callers
	/// of recordError, changeNumMovie or playGetItemMovieList through Instance must wait until
	/// then.
	/// </summary>
	public static IncClass Instance;
	
	
	private void Awake ()  {
      
	}
	
	// Use this for initialization
	private void Start ()  {
		Instance = this;
	}

	/// <summary>
	/// The GameObject parameter is ignored. Application.Quit has no effect while running inside the
	/// Unity editor.
	/// </summary>
	public static void exitGame (GameObject go = null) {
		Application.Quit();
	}
		
	/// <summary>
	/// Splits the localized text with id 1603 on '|' and uses the level as the index, so level 0
	/// takes the first segment. A level outside the segments throws, the empty catch swallows it,
	/// and the method returns an empty string.
	/// </summary>
	public static string getVipTitle (int __vipLv) {
		string __vipTitle = string.Empty;

		try {
			__vipTitle = Inter(1603).Split('|')[__vipLv];
		}catch{
		
		}
		return __vipTitle;
	}
	
	
	public static void showJoinLeagueRewardWin () {
		
		
	}
	
	/// <summary>
	/// Parses '|'-separated entries of the form "id,sortId,num". For example "12,2,5|3,6,100" gives
	/// a Goods for id 12 of sort 2 with _num 5 and one for id 3 of sort 6 with _num 100. The id
	/// comes before the sort. An empty string or an entry with fewer than three numeric fields
	/// throws from Parse or the index, and nothing here catches it.
	/// </summary>
	public static List<Goods> getGoodsListByStr (string __str) {
		List<Goods> __list = new List<Goods>();
		string[] __strList = __str.Split('|');
		for(int i = 0;i < __strList.Length;i ++) {
			string[] __strSubList = __strList[i].Split(',');
			int __goodsId = int.Parse(__strSubList[0]);
			sbyte __goodsSortId = sbyte.Parse(__strSubList[1]);
			int __goodsNum = int.Parse(__strSubList[2]);
			// getGoodsVo fills names, price and the bag count. It does not set _num, so the parsed
			// quantity is written afterwards.
			Goods __goodsVo = getGoodsVo(__goodsSortId,__goodsId);
			__goodsVo._num = __goodsNum;
			__list.Add(__goodsVo);
		}
		return __list;
	}
	
	/// <summary>
	/// Tints the skybox according to Common.mapAreaId. The lower value 77/255 (about 0.302) and the
	/// upper value 144/255 (about 0.565) are fixed channel levels. computeArea moves linearly
	/// between them as the area id goes from 0 to 50. Any exception, for example a missing
	/// Main.Instance or skybox, is only logged with its stack trace.
	/// </summary>
	public static void setSkyBoxColor () {
		try {
			Material skyMat = Main.Instance.skyBox.material;
			Color skyColor = new Color();
			float fristColorArea = 77f / 255f;
			float lastColorArea = 144f / 255f;
			
			// Example: area 10 gives 0.302 + 0.263 * 10 / 50, about 0.354. That falls in the 9–16
			// band, so the colour is (0.302, 0.565, 0.354).
			float computeArea = fristColorArea + (lastColorArea-fristColorArea) * Common.mapAreaId / 50f;
			// Each band (0–8, 9–16, 17–24, 25–32, 33–40, 41–49) puts the two fixed levels in
			// different channels and lets computeArea fill the remaining one. An id of 50 or more,
			// or a negative id, matches no band and leaves skyColor at new Color(), which is all
			// zeros.
			if(Common.mapAreaId < 9) {
				//由蓝变绿
				skyColor = new Color(fristColorArea,computeArea,lastColorArea);
			} else if(Common.mapAreaId >= 9 && Common.mapAreaId < 17) {
				//由绿变粉红
				skyColor = new Color(fristColorArea,lastColorArea,computeArea);
			} else if(Common.mapAreaId >= 17 && Common.mapAreaId < 25) {
				//由粉红变黄
				skyColor = new Color(lastColorArea,computeArea,fristColorArea);
			} else if(Common.mapAreaId >= 25 && Common.mapAreaId < 33) {
				//由黄变红紫
				skyColor = new Color(lastColorArea,fristColorArea,computeArea);
			} else if(Common.mapAreaId >= 33 && Common.mapAreaId < 41) {
				//由红紫变青
				skyColor = new Color(computeArea,lastColorArea,fristColorArea);
			} else if(Common.mapAreaId >= 41 && Common.mapAreaId < 50) {
				//由青变蓝
				skyColor = new Color(computeArea,fristColorArea,lastColorArea);
			}
			skyMat.SetColor("_Tint",skyColor);
		}catch(System.Exception __e) {
			Debug.Log(__e.StackTrace);
		}
	}
	
	/// <summary>
	/// Works like getVipTitle but reads the text with id 344. A state past the last segment, or a
	/// negative state, returns an empty string.
	/// </summary>
	public static string getTeamState (sbyte __state) {
		string __teamState = string.Empty;
		try {
			__teamState = Inter(344).Split('|')[__state];
		}catch{
		
		}
		return __teamState;
	}
	
	/// <summary>
	/// Rewrites a chat message that carries a location between the &lt;ls&gt; and &lt;le&gt;
	/// markers. The marked span is removed, and the area name from map_area_config plus the
	/// coordinates are appended at the end, wrapped in NGUI colour markup [FFD33C]…[-]. Only the
	/// first marker pair is handled. If the marker text does not split into three comma-separated
	/// values, area 0 and coordinates (0,0) are used. Any exception returns the message unchanged.
	/// </summary>
	public static string replaceChatLocation (string __info) {
		string __str = string.Empty;
		if(__info.Contains("<ls>") && __info.Contains("<le>")) {
			try {
				int __tempsint = __info.IndexOf("<ls>");
				int __tempeint = __info.IndexOf("<le>");
				int __num = __tempeint - __tempsint;
				sbyte __mapAreaId = 0;
				int __mapX = 0;
				int __mapY = 0;
				string __fromStr = string.Empty;
				if(__tempsint > -1 && __tempeint > -1) {
					__fromStr = __info.Substring(__tempsint+5,__num-6);
					string[] __arrays = __fromStr.Split(',');
					if(__arrays.Length == 3){
						__mapAreaId = Convert.ToSByte(__arrays[0]);
						__mapX = Convert.ToInt32(__arrays[1]);
						__mapY = Convert.ToInt32(__arrays[2]);
					}
				}

				// Remove deletes from <ls> up to, but not including, <le>. The remaining <le>
				// marker is stripped by the Replace calls below.
				__str = __info.Remove(__tempsint,__num);
				map_area_config __areaVo = map_area_config.GetObj(__mapAreaId);
				__info = __str + "[FFD33C]" + __areaVo.Name + "-("+__mapX+","+__mapY+")[-]";
				__info = __info.Replace("<ls>",string.Empty);
				__info = __info.Replace("<le>",string.Empty);
			}catch{
			
			}
		}
		return __info;

	}
	/// <summary>
	/// Finds the shop row that sells this goods for price sort 6, the same filter getGoodsVo uses
	/// for _buyPrice. If the PlayerPrefs int under __prefsName is 1, the callback runs at once with
	/// the shop row. Otherwise a confirm window shows text 1584 formatted with the name and price,
	/// and receives the key and the row. With no matching row, tip 777 is shown.
	/// </summary>
	public static void checkBuyItem (Goods __goodsVo,ConfirmWin.ConfirmClick __callBack,string __prefsName = "") {
		shop_config __shopVo = shop_config.GetList(false).Find(new Predicate<shop_config>((shop_config n) => {
			return n.PriceGoodsSortId == 6 && n.GoodsSortId == __goodsVo._goodsSortId && n.GoodsId == __goodsVo._goodsId;
		}));
		if(__shopVo != null) {

			if(PlayerPrefs.GetInt(__prefsName) == 1) {
				__callBack(__shopVo);
			} else {
				string __tipStr = string.Format(Inter(1584),__goodsVo._name,__goodsVo._buyPrice);
				confirmWin(__tipStr,__callBack,__prefsName,__shopVo);
			}
		} else {
			tipTextWin(777);
		}
	}
	
	/// <summary>
	/// Same flow as the overload above, but the confirmed action is buyItem, so confirming sends
	/// the purchase request directly.
	/// </summary>
	public static void checkBuyItem (Goods __goodsVo,string __prefsName = "") {
		shop_config __shopVo = shop_config.GetList(false).Find(new Predicate<shop_config>((shop_config n) => {
			return n.PriceGoodsSortId == 6 && n.GoodsSortId == __goodsVo._goodsSortId && n.GoodsId == __goodsVo._goodsId;
		}));
		if(__shopVo != null){
			if(PlayerPrefs.GetInt(__prefsName) == 1) {
				buyItem(__shopVo);
			} else {
				string __tipStr = string.Format(Inter(1584),__goodsVo._name,__goodsVo._buyPrice);
				confirmWin(__tipStr,buyItem,__prefsName,__shopVo);
			}
		} else {
			tipTextWin(777);
		}
	}
	
	/// <summary>
	/// Takes object so it can serve as the ConfirmWin callback. The argument must be a shop_config,
	/// or the cast throws. Sends message 11901 to buy one unit of that shop row.
	/// </summary>
	public static void buyItem (object obj) {
		shop_config __shopVo = (shop_config)obj;
		send_buy_shop __buyItem = new send_buy_shop();
		__buyItem.id = __shopVo.Id;
		__buyItem.num = 1;
		Net.send((ushort)11901,__buyItem);
	}
	
	/// <summary>
	/// Refuses exactly when one area has Area_Sort 1 and the other does not. Two sort-1 areas, or
	/// two areas of other sorts, are allowed. Area_Sort 1 is the value jumpMapAreaById records as
	/// Common.isSafeArea. On refusal, talk text 1571 is shown and false is returned.
	/// </summary>
	public static bool checkIsAllowWar (sbyte __fromAreaId,sbyte __toAreaId) {
		map_area_config __fromAreaVo = map_area_config.GetObj(__fromAreaId);
		map_area_config __toAreaVo = map_area_config.GetObj(__toAreaId);
		if(__fromAreaVo.Area_Sort == 1 && __toAreaVo.Area_Sort != 1 || __fromAreaVo.Area_Sort != 1 && __toAreaVo.Area_Sort == 1) {
			tipTalkWin(1571);
			return false;
		}
		return true;
	}
	
	
	
	/// <summary>
	/// Returns the cached open flag from Common.unlockFun, which getFunList fills from
	/// Common.funList. An id not yet known is stored as false first, so it counts as locked and
	/// stays in the dictionary. When the unlock row has ShowType 2 and a LimitLv above the player's
	/// level, text 725 with that level is shown. This happens whether or not the flag is true.
	/// </summary>
	public static bool tipUnlockFun (int __funId) {
		if(!Common.unlockFun.ContainsKey(__funId)) {
			Common.unlockFun.Add(__funId,false);
		}
		
		
		unlock_fun_config __funVo = unlock_fun_config.GetList(false).Find(new Predicate<unlock_fun_config>((unlock_fun_config n) => {
			return n.FunId == __funId;
		}));
		if(__funVo != null) {
			if(__funVo.ShowType == 2 && __funVo.LimitLv > Common.userVo.user_lv){
				tipTextWin(string.Format(Inter(725),__funVo.LimitLv));
			}
		}
		return Common.unlockFun[__funId];
	}
	
	/// <summary>
	/// The cast to int wraps ids above int.MaxValue into negative numbers.
	/// </summary>
	public static bool tipUnlockFun (uint __funId) {
		return tipUnlockFun((int)__funId);
	}
	
	
	
	/// <summary>
	/// Two areas count as near when a gate planet (Map_Sort_Id 10) in either area lists, in its
	/// comma-separated To_Planet_Arr, a planet that lies in the other area. Both directions are
	/// checked, so a link in one direction is enough. The same area returns true at once. An empty
	/// or malformed To_Planet_Arr makes int.Parse throw.
	/// </summary>
	public static bool checkIsNearArea (sbyte __fromAreaId,sbyte __toAreaId) {
		if(__fromAreaId == __toAreaId) {
			return true;
		}
		
		List<planet_config> __list = planet_config.GetList(false).FindAll(new Predicate<planet_config>((planet_config n) => {
			return n.Map_Sort_Id == 10 && (n.Map_Area_Id == __fromAreaId || n.Map_Area_Id == __toAreaId);
		}));
		
		for(var i = 0;i < __list.Count;i ++) {
			var __vo = __list[i];
			if(__vo.Map_Area_Id == __fromAreaId) {
				string[] __destinationList = __vo.To_Planet_Arr.Split(',');
				for(var j = 0;j < __destinationList.Length;j ++) {
					int __destinationId = int.Parse(__destinationList[j]);
					
					var __destnationVo = planet_config.GetObj(__destinationId);
					if(__toAreaId == __destnationVo.Map_Area_Id) {
						return true;
					}
				}
			}
			
			if(__vo.Map_Area_Id == __toAreaId) {
				string[] __destinationList = __vo.To_Planet_Arr.Split(',');
				for(var j = 0;j < __destinationList.Length;j ++) {
					int __destinationId = int.Parse(__destinationList[j]);
					
					var __destnationVo = planet_config.GetObj(__destinationId);
					
					if(__fromAreaId == __destnationVo.Map_Area_Id) {
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	
	
	/// <summary>
	/// The clicked object must carry an ItemData. initData is called immediately after OpenWindow,
	/// so SpecialSkillWin.Instance must already exist at that point.
	/// </summary>
	public static void showSpecialSkillWin (GameObject go) {
		ItemData __data = go.GetComponent<ItemData>();
		
		Main.Instance.OpenWindow("SpecialSkillWin");
		SpecialSkillWin.Instance.initData(__data.specialSkillVo);
	}
	
	
	
	/// <summary>
	/// Fills the placeholders of the task's StrInfo template. The task sort selects the arguments,
	/// and for a nonzero tool_id it also selects the config table that supplies the tool's name.
	/// Sorts not listed in the tool branch return the template unformatted. Any exception, such as
	/// a missing config row or too few arguments, is printed, logged and reported through
	/// BuglyAgent with the task and sort ids. Whatever title was built so far is still returned.
	/// </summary>
	public static string getTaskTitle (proto_task_info __dataVo,task_config __taskConfigVo) {
		
		string __title = __taskConfigVo.StrInfo;
		
		try {
			// With no tool, the listed sorts receive text 1525 as {0} and need_num as {1}; every
			// other sort receives need_num as {0}. Example: template "{0} x{1}", sort 1, need_num
			// 5 gives text 1525 followed by " x5".
			if(__dataVo.tool_id == 0) {
				if(__dataVo.task_sort_id == 1 || __dataVo.task_sort_id == 2 || __dataVo.task_sort_id == 3 
					 || __dataVo.task_sort_id == 7 || __dataVo.task_sort_id == 8 || __dataVo.task_sort_id == 10 
					 || __dataVo.task_sort_id == 11 || __dataVo.task_sort_id == 14 || __dataVo.task_sort_id == 15
					 || __dataVo.task_sort_id == 20 || __dataVo.task_sort_id == 22 || __dataVo.task_sort_id == 28
					 || __dataVo.task_sort_id == 29 || __dataVo.task_sort_id == 30 || __dataVo.task_sort_id == 31
					 || __dataVo.task_sort_id == 37 || __dataVo.task_sort_id == 45) {
						__title = string.Format(__title,Inter(1525),__dataVo.need_num);
				} else{
					__title = string.Format(__title,__dataVo.need_num);
				}
			} else {
				// Several tables are keyed by smaller integer types, so tool_id is cast to short
				// or sbyte for them. A tool id beyond that type's range wraps before the lookup.
				if(__dataVo.task_sort_id == 1) {
					build_sort_config __buildVo = build_sort_config.GetObj((short)__dataVo.tool_id);
					__title = string.Format(__title,__buildVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 2) {
					map_sort_config __mapSortVo = map_sort_config.GetObj((sbyte)__dataVo.tool_id);
					__title = string.Format(__title,__mapSortVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 3) {
					map_res_config __buff = map_res_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__buff.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 7 || __dataVo.task_sort_id == 28) {
					rig_config __rigVo = rig_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__rigVo.RigName,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 8) {
					item_config __itemVo = item_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__itemVo.ItemName,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 10 || __dataVo.task_sort_id == 29) {
					equip_type_config __equipTypeVo = equip_type_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__equipTypeVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 11 || __dataVo.task_sort_id == 15) {
					rig_type_config __rigTypeVo = rig_type_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__rigTypeVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 14 || __dataVo.task_sort_id == 31) {
					science_config __scienceVo = science_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__scienceVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 20) {
					fb_config __fbVo = fb_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__fbVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 23 || __dataVo.task_sort_id == 25) {
					chapter_level_config __levelVo = chapter_level_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__levelVo.Name);
				} else if(__dataVo.task_sort_id == 30) {
					item_sort_config __itemSortVo = item_sort_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__itemSortVo.Name,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 37 || __dataVo.task_sort_id == 45) {
					goods_sort_config __goodsSortVo = goods_sort_config.GetObj((sbyte)__dataVo.tool_id);
					__title = string.Format(__title,__goodsSortVo.GoodsSortName,__dataVo.need_num);
				} else if(__dataVo.task_sort_id == 38) {
					task_type_config __taskTypeVo = task_type_config.GetObj(__dataVo.tool_id);
					__title = string.Format(__title,__taskTypeVo.Name,__dataVo.need_num);
				}
			}
		}catch(System.Exception __e){
						print(__e.StackTrace);
						var lineFeed = $"taskId:{__dataVo.task_id}" + "   " + $"taskSortId:{__dataVo.task_sort_id}";
						Debug.Log(lineFeed);
						BuglyAgent.ReportException("getTaskTitle", "任务标题参数有问题", lineFeed);
		}
		
		
		
		return __title;
	}
	
	
	/// <summary>
	/// Switches the current area. It records the area id and safety flag, then plays a transfer
	/// effect that is destroyed after one second. If a Map exists, the map is rebuilt in place for
	/// the new area. Otherwise it asks SysWin to open the map when function 10 is unlocked, and
	/// clears autoOpenWin when it is not. The area row must exist, because Area_Sort and later Name
	/// are read without a check.
	/// </summary>
	public static void jumpMapAreaById (sbyte __aredId) {
		
		Common.mapAreaId = __aredId;
		var __areaVo = map_area_config.GetObj(Common.mapAreaId);
		Common.isSafeArea = __areaVo.Area_Sort == 1;
		
		
		GameObject prefab = LoadRes.loadRes("ItemTransferEff");
        var tempObj = NGUITools.AddChild(Main.Instance.gameObject, prefab);
        UnityEngine.Object.Destroy(tempObj.gameObject, 1f);
		
		if(Map.Instance) {
			//清空当前的建筑物，装饰
			while(Map.Instance.rigLayer.transform.childCount > 0) {
				UnityEngine.Object.DestroyImmediate(Map.Instance.rigLayer.transform.GetChild(0).gameObject);
			}
			
			while(Map.Instance.roadLayer.transform.childCount > 0) {
				UnityEngine.Object.DestroyImmediate(Map.Instance.roadLayer.transform.GetChild(0).gameObject);
			}
			
			Map.Instance.mapItemActBox.hideActBox();
			
			
			
			// Clearing the cached map items and raising both first-load flags makes the map treat
			// the new area as freshly loaded. The previous coordinates are reset to 99999999 at
			// the same time.
			Common.allMapItemVos.Clear();
			Map.Instance.isFirstLoad = true;
			Map.Instance.isFirstLoadyMyCity = true;
			Map.Instance.preMapX = 99999999;
			Map.Instance.preMapY = 99999999;
			
			GameObject prefab1 = LoadRes.loadRes("ItemPortalExit");
			// GateOutLocaction holds "x,y" pairs separated by '|'. Each pair becomes an
			// ItemPortalExit at that local position in the rig layer. The portals are added after
			// the layer is cleared, otherwise the clearing loop would remove them.
			var __exitArr = __areaVo.GateOutLocaction.Split('|');
			for(var i = 0;i < __exitArr.Length;i ++) {
				var __exit = __exitArr[i].Split(',');
				
				int __exitX = int.Parse(__exit[0]);
				int __exitY = int.Parse(__exit[1]);

				var __map = NGUITools.AddChild(Map.Instance.rigLayer.gameObject,prefab1).gameObject.AddComponent<ItemPortalExit>();
				__map.transform.localPosition = new Vector2(__exitX,__exitY);
			}
			
			
			// This must run after Common.mapAreaId has been set above, because setSkyBoxColor
			// reads the new id. Message 20007 then requests the city list for that area.
			setSkyBoxColor();
			
			//发送请求地图数据
			send_map_ui_get_city_list __sendGetList = new send_map_ui_get_city_list();
			__sendGetList.map_area_id = Common.mapAreaId;
			Net.send((ushort)20007,__sendGetList);
			
			Common.areaName = map_area_config.GetObj(Common.mapAreaId).Name;
			
		} else if(tipUnlockFun(10)){
			SysWin.Instance.goMap(null);
		} else {
			Common.autoOpenWin = string.Empty;
		}
	}
	
	
	
	/// <summary>
	/// A result of 0 means success. Any other value is used as a text id for the tip and produces
	/// false.
	/// </summary>
	public static bool getBackResult (int __result) {
		if(__result != 0) {
			tipTextWin(__result);
			return false;
		}
		return true;
	}
	
	
	public static void showShipInfoWin (proto_hero_info __dataVo) {
		Main.Instance.OpenWindow("ShipInfoWin");
		ShipInfoWin.Instance.showHeroInfo(__dataVo);
	}
	

	
	/// <summary>
	/// Takes the first item config with Item_Sort_Id 1, then the first bag entry of goods sort 2
	/// (the item sort in getGoodsVo) with that id. Returns its count, or 0 when the bag has no such
	/// entry.
	/// </summary>
	public static int getCardNum () {
		item_config __itemConfigVo = item_config.GetList(false).Find(new Predicate<item_config>((item_config n) => {
			return n.Item_Sort_Id == 1;
		}));
		
		proto_goods_info __goodsVo = Data.userBagGoodsVos.Find(new  Predicate<proto_goods_info>((proto_goods_info n) => {
			return n.goods_sort_id == 2 && n.goods_id == __itemConfigVo.Id;
		}));
		
		if(__goodsVo == null) {
			return 0;
		}
		return __goodsVo.num;
	}

	/// <summary>
	/// Adds up num across all drop entries of the given goods sort. An empty list or a sort with no
	/// entries gives 0.
	/// </summary>
	public static int getGoodsNum (List<proto_drop_goods_info> __goodsVos,sbyte __goodsSortId) {
		return __goodsVos.FindAll(new Predicate<proto_drop_goods_info>((proto_drop_goods_info n) => {
			return n.goods_sort_id == __goodsSortId;
		})).Sum((proto_drop_goods_info n) => {
			return n.num;
		});
	}
	
	/// <summary>
	/// Same sum as the drop-list overload, applied to bag entries.
	/// </summary>
	public static int getGoodsNum (List<proto_goods_info> __goodsVos,sbyte __goodsSortId) {
		return __goodsVos.FindAll(new Predicate<proto_goods_info>((proto_goods_info n) => {
			return n.goods_sort_id == __goodsSortId;
		})).Sum((proto_goods_info n) => {
			return n.num;
		});
	}
	
	
	
	/// <summary>
	/// For each red-tip entry, button_name lists '|'-separated transform paths under Main.Instance.
	/// A found button's child "redPoint" is shown while Num &gt; 0, and tip id 2 also shows or
	/// hides the button itself. A button without "redPoint" raises a tipWin naming the path. A path
	/// that is not found while its first segment exists also raises tipWin, so missing buttons
	/// surface only while their window is open. Empty segments, such as from a trailing '|', are
	/// skipped.
	/// </summary>
	public static void refreshRedPoint () {
		for(var j = 0;j < Common.redTipList.Count ;j ++) {
			var __redTip = Common.redTipList[j];
			
			button_tip_config __tipVo = button_tip_config.GetObj(__redTip.Id);
			string[] __nameList = __tipVo.button_name.Split('|');
			foreach(string __str in __nameList) {
				if(string.IsNullOrEmpty(__str)) {
					continue;
				}
				Transform __button = Main.Instance.transform.Find(__str);
				if(__button) {
					if(__redTip.Id == 2) {
						__button.gameObject.SetActive(__redTip.Num > 0);
					}
					if(__button.transform.Find("redPoint") == null) {
						tipWin("[FFFF00]缺少红点配置:[-]\n\n" + __str);
						continue;
					} else {
						__button.transform.Find("redPoint").gameObject.SetActive(__redTip.Num > 0);
					}
				} else {
					string __parWinName = __str.Split('/')[0];
					if(Main.Instance.transform.Find(__parWinName)) {
						tipWin(__str);
					}
				}
			}
		}
		
		// Buttons may have been shown or hidden above, so the left function list is flagged to
		// reposition.
		if(SysWin.Instance) {
			SysWin.Instance.leftFunctionList.repositionNow = true;
		}
	}
	
	
	/// <summary>
	/// Builds the view from the bag entry's sort and id, then copies the entry's quantity into
	/// _num. getGoodsVo has already set _nowNum and _userBagId from the first bag entry with that
	/// sort and id.
	/// </summary>
	public static Goods getGoodsVo (proto_goods_info __gVo) {
		Goods __goodsVo = getGoodsVo(__gVo.goods_sort_id,(int)__gVo.goods_id);
		__goodsVo._num = __gVo.num;
		
		
		return __goodsVo;
	}
	
	
	
	/// <summary>
	/// Builds a Goods view from configuration according to its goods sort. Sort 2 reads
	/// item_config, 3 material_config, 1 equip_config plus effect lists, 11 rig_config, 14
	/// goods_config and 7 hero_config; sort 20 reads its shop row. Any other sort reads
	/// goods_sort_config and, for sorts 6, 4, 12, 8 and 9, takes _nowNum from the matching userVo
	/// field. A bag entry with the same sort and id is applied last, so its count overrides those
	/// values.
	/// </summary>
	public static Goods getGoodsVo (sbyte __goodsSortId,int __goodsId)
	{
		Goods __goodsVo = new Goods();
		__goodsVo._goodsSortId = __goodsSortId;
		__goodsVo._goodsId = __goodsId;
		shop_config __shopVo = shop_config.GetList(false).Find(new Predicate<shop_config>((shop_config n) => {
			return n.GoodsSortId == __goodsVo._goodsSortId && n.GoodsId == __goodsVo._goodsId && n.PriceGoodsSortId == 6;
		}));
		if(__shopVo != null) {
			// The price is rounded after the discount is applied. For example, price 100 with
			// discount 0.8 gives 80. Without a shop row priced in sort 6, _buyPrice is 0.
			__goodsVo._buyPrice = Mathf.RoundToInt(__shopVo.Price * Common.discount);
		} else {
			__goodsVo._buyPrice = 0;
		}
		
		
		
		
		if(__goodsSortId == 2) {
			item_config __configVo = item_config.GetObj(__goodsId);
			__goodsVo._name = __configVo.ItemName;
			__goodsVo._info = __configVo.ItemInfo;
			__goodsVo._icon = __configVo.Icon;
			__goodsVo._rank = __configVo.Rank;
			__goodsVo._itemSortId = __configVo.Item_Sort_Id;
			__goodsVo._sellPrice = __configVo.SellPrice;
			__goodsVo._effNum = __configVo.Num;
			__goodsVo._isUse = __configVo.IsUse;
			__goodsVo._way = __configVo.Way;
			// The background sprite name is built from the sort and rank, for example sort 2 rank
			// 3 gives "goodsBg_2_3". Materials with MaterialSortId 2 use "DrawingBg" followed by
			// the rank.
			__goodsVo._goodsBg = "goodsBg_" + __goodsSortId + "_" + __configVo.Rank;
		} else if(__goodsSortId == 3) {
			material_config __configVo = material_config.GetObj(__goodsId);
			__goodsVo._name = __configVo.MatName;
			__goodsVo._info = __configVo.MatInfo;
			__goodsVo._icon = __configVo.Icon;
			__goodsVo._rank = __configVo.Rank;
			__goodsVo._materialSortId = __configVo.MaterialSortId;
			__goodsVo._sellPrice = __configVo.SellPrice;
			__goodsVo._way = __configVo.Way;
			if(__configVo.MaterialSortId == 2) {
				__goodsVo._goodsBg = "DrawingBg" + __configVo.Rank;
			} else {
				__goodsVo._goodsBg = "goodsBg_" + __goodsSortId + "_" + __configVo.Rank;
			}
		} else if(__goodsSortId == 1) {
			equip_config __equipConfigVo = equip_config.GetObj(__goodsId);
			
			__goodsVo._equipTypeId = __equipConfigVo.EquipSortId;
			__goodsVo._equipTypeName = equip_sort_config.GetObj(__goodsVo._equipTypeId).Name;
			
			__goodsVo._name = __equipConfigVo.EquipName;
			__goodsVo._info = __equipConfigVo.EquipInfo;
			__goodsVo._icon = __equipConfigVo.Pic;
			__goodsVo._bigPic = __equipConfigVo.BigPic;
			__goodsVo._rank = __equipConfigVo.Rank;
			__goodsVo._lv = __equipConfigVo.Lv;
			__goodsVo._equipParentId = __equipConfigVo.ParentEquipId;
			__goodsVo._sellPrice = __equipConfigVo.SellPrice;
			__goodsVo._skillId = __equipConfigVo.SkillId;
			__goodsVo._skillPic = __equipConfigVo.SkillPic;
			__goodsVo._skillEff = __equipConfigVo.Atk;
			__goodsVo._way = __equipConfigVo.Way;
			
			__goodsVo._goodsBg = "goodsBg_" + __goodsSortId + "_" + __equipConfigVo.Rank;
			
			// Skill text is filled only when the equipment has a skill, and the skill name shown
			// is the equipment's own name.
			if(__equipConfigVo.SkillId > 0) {
				skill_config __skillVo = skill_config.GetObj(__equipConfigVo.SkillId);
				__goodsVo._skillInfo = __skillVo.Info;
				__goodsVo._skillName = __equipConfigVo.EquipName;
			}
			
			
			
			// _effList describes this level, while _nextEffList below describes the sibling one
			// level higher.
			__goodsVo._effList = getEquipInfo(__equipConfigVo);
			
		    var __nextEquipConfigVo = equip_config.GetList(false).Find(new Predicate<equip_config>((equip_config n) => {
			    	// The next level is the sibling with the same parent equipment and a level
			    	// exactly one higher. At the top level _nextEffList holds the level's own effects.
			    	return n.ParentEquipId == __equipConfigVo.ParentEquipId && n.Lv == __goodsVo._lv + 1;
			    }));
			
			__goodsVo._nextEffList = getEquipInfo(__nextEquipConfigVo ?? __equipConfigVo);
			
		} else if(__goodsSortId == 11) {
			rig_config __configVo = rig_config.GetObj(__goodsId);
			__goodsVo._name = __configVo.RigName;
			__goodsVo._info = __configVo.RigInfo;
			__goodsVo._icon = __configVo.RigPic;
			__goodsVo._smallPic = __configVo.RigPic;
			__goodsVo._rigPic = __configVo.RigPic;
			__goodsVo._bigPic = __configVo.BigPic;
			__goodsVo._rank = __configVo.Rank;
			__goodsVo._lv = __configVo.RigLv;
			__goodsVo._rigSortId = __configVo.RigSortId;
			
			// The rig type is found through rig_sort_config, because rig_config only stores the
			// rig sort.
			__goodsVo._rigTypeId = rig_sort_config.GetObj(__goodsVo._rigSortId).RigTypeId;
			__goodsVo._rigTypeName = rig_type_config.GetObj(__goodsVo._rigTypeId).Name;
			
			__goodsVo._goodsBg = "goodsBg_" + __goodsSortId + "_" + __configVo.Rank;
		} else if(__goodsSortId == 14) {
			goods_config __configVo = goods_config.GetObj(__goodsId);
			__goodsVo._name = __configVo.Name;
			__goodsVo._info = __configVo.Info;
			__goodsVo._icon = __configVo.Pic;
			__goodsVo._rank = __configVo.Rank;
		} else if(__goodsSortId == 7) {
			hero_config __configVo = hero_config.GetObj(__goodsId);
			__goodsVo._name = __configVo.Name;
			__goodsVo._icon = __configVo.Pic;
			__goodsVo._rank = __configVo.Rank;
		} else if(__goodsSortId == 20) {
			// The shop row is matched by sort and id only, without the price-sort filter used for
			// _buyPrice. Its rank is fixed at 5, which rankColor shows with [FFD33C].
			shop_config __configVo = shop_config.GetList(false).Find(new Predicate<shop_config>((shop_config n) => {
				return n.GoodsSortId == __goodsSortId && n.GoodsId == __goodsId;
			}));
			__goodsVo._name = __configVo.Name;
			__goodsVo._info = __configVo.Info;
			__goodsVo._icon = __configVo.Pic;
			__goodsVo._rank = 5;
		} else {
			goods_sort_config __configVo = goods_sort_config.GetObj(__goodsSortId);
			__goodsVo._name = __configVo.GoodsSortName;
			__goodsVo._icon = __configVo.Pic;
			__goodsVo._rank = __configVo.Rank;
			if(__goodsVo._goodsSortId == 6) {
				__goodsVo._nowNum = Common.userVo.money;
			} else if(__goodsVo._goodsSortId == 4) {
				__goodsVo._nowNum = Common.userVo.game_money;
			} else if(__goodsVo._goodsSortId == 12) {
				__goodsVo._nowNum = Common.userVo.honor;
			} else if(__goodsVo._goodsSortId == 8) {
				__goodsVo._nowNum = Common.userVo.metal;
			} else if(__goodsVo._goodsSortId == 9) {
				__goodsVo._nowNum = Common.userVo.particle;
			}
		}
		
		proto_goods_info __bagVo = getBagGoodsInfo(__goodsSortId,__goodsId);
		
		if(__bagVo != null) {
			__goodsVo._userBagId = __bagVo.user_bag_id;
			__goodsVo._nowNum = __bagVo.num;
		}
		
		return __goodsVo;
	}
	
	
	/// <summary>
	/// Returns the first bag entry with this sort and id, or null when the bag holds none.
	/// </summary>
	public static proto_goods_info getBagGoodsInfo (sbyte __goodsSortId,int __goodsId) {
		proto_goods_info __bagVo = Data.userBagGoodsVos.Find(new Predicate<proto_goods_info>((proto_goods_info n) => {
			return n.goods_sort_id == __goodsSortId && n.goods_id == __goodsId;
		}));
		
		return __bagVo;
	}
	
	/// <summary>
	/// Adds one entry for each positive formation stat, in a fixed order: attack, range, dodge,
	/// speed, cool time, less, hit. Each value is multiplied by 100. Unlike getEquipInfo, eff_str
	/// and eff_type keep their defaults.
	/// </summary>
	public static List<EquipEff> getFormationInfo (formation_position_config __fVo) {
		List<EquipEff> __times = new List<EquipEff>();
		if(__fVo.Atk > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.Atk * 100;
			exp1.eff_name = Inter(349);
			__times.Add(exp1);
		}
		
		if(__fVo.AtkRange > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.AtkRange * 100;
			exp1.eff_name = Inter(351);
			__times.Add(exp1);
		}
		
		if(__fVo.Dodge > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.Dodge * 100;
			exp1.eff_name = Inter(491);
			__times.Add(exp1);
		}
		
		if(__fVo.Speed > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.Speed * 100;
			exp1.eff_name = Inter(720);
			__times.Add(exp1);
		}
		
		if(__fVo.CoolTime > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.CoolTime * 100;
			exp1.eff_name = Inter(772);
			__times.Add(exp1);
		}
		
		if(__fVo.Less > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.Less * 100;
			exp1.eff_name = Inter(773);
			__times.Add(exp1);
		}
		
		if(__fVo.Hit > 0) {
			EquipEff exp1 = new EquipEff();
			exp1.eff_num = __fVo.Hit * 100;
			exp1.eff_name = Inter(492);
			__times.Add(exp1);
		}
		
		return __times;
	}
	
	/// <summary>
	/// Looks the equipment up by goods_id with a linear search. When no row matches, it logs and
	/// returns null, so callers must handle a null list.
	/// </summary>
	public static List<EquipEff> getEquipInfo (proto_goods_info __goodsVo) {
		
		var __configVo = equip_config.GetList(false).Find(new  Predicate<equip_config>((equip_config n) => {
			return n.Id == __goodsVo.goods_id;
		}));
		if(__configVo != null) {
			
			return getEquipInfo(__configVo);
		}
		
		Debug.Log ("有装备数据无法查到");
		
		return null;
	}

	/// <summary>
	/// Equipment with a skill at level 0 yields a single entry: an empty name when the skill row
	/// exists, otherwise "loss skill data". All other equipment yields one entry per positive stat,
	/// in the order listed. Ratio stats are multiplied by 100 and marked eff_is_pre. Hp appears
	/// only for skill-less equipment, while SkillNum and ArmyNum appear only when there is a skill.
	/// </summary>
	public static List<EquipEff> getEquipInfo (equip_config __epVo) {
		List<EquipEff> __times = new List<EquipEff>();
		if(__epVo.SkillId > 0 && __epVo.Lv == 0) {
			EquipEff exp4 = new EquipEff();
			
			skill_config __skillVo = skill_config.GetList(false).Find(new Predicate<skill_config>((skill_config n) => {
			    	return n.Id == __epVo.SkillId;
			    }));
			if(__skillVo == null) {
				exp4.eff_name = "loss skill data";
			} else {
				exp4.eff_name = string.Empty;
			}
			
			__times.Add(exp4);
		} else {
			if(__epVo.Atk > 0) {
				EquipEff exp4 = new EquipEff();
				//攻击伤害或伤害倍数
				//此处受技能影响配置有不同属性名
				exp4.eff_type = 1;
				// With a skill, the text with id 70000 + SkillId is split on '|': [0] is the name
				// and [1] a format string. Skill 22 formats Atk as an integer. Other skills show
				// Atk * 100 with one decimal and '%', so Atk 0.25 gives "25.0%". If the text is
				// missing or malformed, the entry is still added with whatever fields were set.
				if(__epVo.SkillId > 0) {
					
					try {
						string __skillInfo = Inter(70000+__epVo.SkillId);
						string[] __arrInfo = __skillInfo.Split('|');
						exp4.eff_name = __arrInfo[0];
						exp4.eff_num = __epVo.Atk;
						if(__epVo.SkillId == 22) {
							exp4.eff_str = string.Format(__arrInfo[1],(int)exp4.eff_num);
						} else {
							exp4.eff_str = string.Format(__arrInfo[1],(exp4.eff_num*100).ToString("f1") + "%");
						}
					}catch{
					
					}
					
				} else {
					
					// Without a skill, Atk is turned into a per-second rate by scaling CoolTime by
					// 0.001. Atk 120 with CoolTime 1500 gives 120 / 1.5 = 80, shown as "80.0/s".
					exp4.eff_num = __epVo.Atk / (__epVo.CoolTime * 0.001f);
					exp4.eff_name = Inter(349);
					exp4.eff_str = exp4.eff_num.ToString("f1") + "/s";
					
				}
				__times.Add(exp4);
			}
			
			if(__epVo.Hit > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_type = 4;
				exp4.eff_num = __epVo.Hit * 100;
				exp4.eff_is_pre = true;
				exp4.eff_name = Inter(492);
				// Hit is shown as a percentage. Above 300, for example Hit 3.5 becoming 350, text
				// 1589 replaces the number.
				exp4.eff_str = exp4.eff_num > 300?Inter(1589):exp4.eff_num.ToString("f1");
				__times.Add(exp4);
			}
			
			if(__epVo.Dodge > 0) {
				EquipEff exp2 = new EquipEff();
				exp2.eff_type = 3;
				exp2.eff_num = __epVo.Dodge * 100;
				exp2.eff_is_pre = true;
				exp2.eff_name = Inter(491);
				
				exp2.eff_str = exp2.eff_num.ToString("f1");
				__times.Add(exp2);
			}
			
			if(__epVo.Hp > 0 && __epVo.SkillId == 0) {
				EquipEff exp2 = new EquipEff();
				exp2.eff_num = __epVo.Hp;
				exp2.eff_name = Inter(493);
				exp2.eff_str = exp2.eff_num.ToString();
				__times.Add(exp2);
			}

			
			if(__epVo.AtkRange > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.AtkRange;
				exp4.eff_name = Inter(351);
				exp4.eff_str = exp4.eff_num.ToString();
				__times.Add(exp4);
			}
			
			if(__epVo.Continue_Time > 0) {
				EquipEff exp4 = new EquipEff();
				// Continue_Time is scaled by 0.001, so 2500 becomes 2.5 and is shown as "2.5".
				exp4.eff_num = (float)(__epVo.Continue_Time * 0.001);
				exp4.eff_name = Inter(586);
				exp4.eff_str = exp4.eff_num.ToString("f1");
				__times.Add(exp4);
			}
			
			if(__epVo.TargertNum > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.TargertNum;
				exp4.eff_name = Inter(1604);
				exp4.eff_str = exp4.eff_num.ToString();
				__times.Add(exp4);
			}
			
			if(__epVo.LossDodge > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.LossDodge * 100;
				exp4.eff_is_pre = true;
				exp4.eff_name = Inter(665);
				exp4.eff_str = exp4.eff_num.ToString("f1");
				__times.Add(exp4);
			}
			
			if(__epVo.SkillNum > 0 && __epVo.SkillId > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.SkillNum;
				exp4.eff_name = Inter(713);
				exp4.eff_str = exp4.eff_num.ToString();
				__times.Add(exp4);
			}
			
			if(__epVo.Scope > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.Scope;
				exp4.eff_name = Inter(734);
				exp4.eff_str = exp4.eff_num.ToString();
				__times.Add(exp4);
			}
			
			if(__epVo.SkillId > 0 && __epVo.ArmyNum > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.ArmyNum;
				exp4.eff_name = Inter(748);
				exp4.eff_str = exp4.eff_num.ToString();
				__times.Add(exp4);
			}
			
			// Less and LessRebound append '%' to their text. The other percentage stats (Hit,
			// Dodge, LossDodge, LessHit) show the bare number and rely on eff_is_pre.
			if(__epVo.Less > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.Less * 100;
				exp4.eff_is_pre = true;
				exp4.eff_name = Inter(773);
				exp4.eff_str = exp4.eff_num.ToString("f1") + "%";
				__times.Add(exp4);
			}
			
			if(__epVo.LessHit > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.LessHit * 100;
				exp4.eff_is_pre = true;
				exp4.eff_name = Inter(774);
				exp4.eff_str = exp4.eff_num.ToString("f1");
				__times.Add(exp4);
			}
			
			if(__epVo.LessRebound > 0) {
				EquipEff exp4 = new EquipEff();
				exp4.eff_num = __epVo.LessRebound * 100;
				exp4.eff_is_pre = true;
				exp4.eff_name = Inter(781);
				exp4.eff_str = exp4.eff_num.ToString("f1") + "%";
				__times.Add(exp4);
			}
		}
		
		return __times;
	}
	
	// 取得解锁功能列表
	public static void getUnlockFunList () {
		
		// For each unlock row, finds the control at WinName/ControlName under Main.Instance. Rows
		// for "City" and rows without a ControlName are not searched. A row takes effect only when
		// Common.funList holds its function.
		var __list = unlock_fun_config.GetList(false);
		
		for(var i = 0;i < __list.Count;i ++) {
			var __unlockVo = __list[i];
			string __tipWinName = __unlockVo.WinName + "/" + __unlockVo.ControlName;
			Transform __win = null;
			if(__unlockVo.WinName == "City") {
				
			} else if(!string.IsNullOrEmpty(__tipWinName) && !string.IsNullOrEmpty(__unlockVo.ControlName)) {
				__win = Main.Instance.transform.Find(__tipWinName);
			}
			
			
			if(__win != null) {
				var __funInfo = Common.funList.Find(new Predicate<Fun>((Fun n) => {
				    	return n.funId == __unlockVo.FunId;
				    }));
				if(__funInfo != null) {
					// ShowType 1 shows or hides the control according to isOpen. Function 51 is an
					// exception: it is only hidden, and only while CityWin is active. ShowType 2
					// leaves the control visible but greys its UIButton while LimitLv is above the
					// player's level.
					if(__unlockVo.ShowType == 1) {
						if(__funInfo.funId == 51) {
							if(CityWin.Instance && CityWin.Instance.isActiveAndEnabled){
								__win.gameObject.SetActive(false);
							}
						} else {
							__win.gameObject.SetActive(__funInfo.isOpen);
						}
				
					} else if(__unlockVo.ShowType == 2) {
						if(__win.GetComponent<UIButton>() != null) {
							if(__unlockVo.LimitLv > Common.userVo.user_lv) {
								__win.GetComponent<UIButton>().defaultColor = ColorType.WhiteGrayColor;
							} else {
								__win.GetComponent<UIButton>().defaultColor = ColorType.NoColor;
							}
						}
				
					}
					
				}
				
			} else if(!string.IsNullOrEmpty(__tipWinName) && !string.IsNullOrEmpty(__unlockVo.ControlName) && Main.Instance.transform.Find(__unlockVo.WinName) != null) {
				Debug.Log(__unlockVo.FunId + ":  " + __tipWinName);
			}
		}
		
		if(SysWin.Instance){
			SysWin.Instance.leftFunctionList.repositionNow = true;
		}
	}
	
	
	
	/// <summary>
	/// Reads a public instance property named "result" by reflection. Public fields are not
	/// returned by GetProperties, so a field with that name is ignored. Only a positive result
	/// shows a tip; 0, negative values and objects without public properties show nothing.
	/// </summary>
	public static void getResult (object obj) {
		int __result = 0;

		PropertyInfo[] infos = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
		if( infos.Length <= 0) {
			__result = -1;
		}

		foreach(PropertyInfo info in infos)
		{
			string name = info.Name;
			if(name == "result") {
				__result = Convert.ToInt32(info.GetValue(obj, null));
			}
		}
		if(__result > 0) {
			tipTextWin(__result);
		}
	}
	
	
	/// <summary>
	/// Logs the error and starts the upload coroutine on this component, so it needs an enabled
	/// instance such as IncClass.Instance.
	/// </summary>
	public void recordError (string __error) {
		Debug.Log(__error);
		StartCoroutine(addError(__error));
	}
	
	/// <summary>
	/// Posts the text as the "message" form field to Common.AddErrorLog. The WWW constructor starts
	/// the request, and the coroutine ends at once without waiting for the response.
	/// </summary>
	IEnumerator addError (string __error) {
		WWWForm __form = new WWWForm();
		__form.AddField("message",__error);
		WWW w = new WWW(Common.AddErrorLog,__form);
		yield break;
	}
	
	/// <summary>
	/// Each list element fills one placeholder in order, so "{0} won {1}" with ["A","3"] gives "A
	/// won 3". Too few arguments, bad braces or a null list return null.
	/// </summary>
	public static string addSystemTip(string __content,List<string> __argList) {
		try {
			return string.Format(__content,__argList.ToArray());
		}catch{
			return null;
		}
	}
	
	
	/// <summary>
	/// Clears every button-tip flag that gotoTask can set.
	/// </summary>
	public static void setFalseAllTip () {
		Common.isTipBuildUpButton = false;
		Common.isTipTradeButton = false;
		Common.isTipStrengthenButton = false;
		Common.isTipRigFactoryButton = false;
		Common.isTipScienceButton = false;
		Common.isTipEmployButton = false;
		Common.isTipDiscoverButton = false;
	}
	
	
	/// <summary>
	/// Hides the parent of the clicked object and plays the button sound only when the object has a
	/// UIButton. The object must have a parent transform.
	/// </summary>
	public static void closeMiniWin (GameObject go) {
		if(go.GetComponent<UIButton>() != null) {
			SoundAction.PlayUISound("buttonAll");
		}
		
		GameObject __winBr = go.transform.parent.gameObject;
		if(__winBr) {
			__winBr.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Does nothing when s is false; otherwise it behaves like the one-argument overload.
	/// </summary>
	public static void closeMiniWin (GameObject go,bool s) {
		if(s) {
			if(go.GetComponent<UIButton>() != null) {
				SoundAction.PlayUISound("buttonAll");
			}
			GameObject __winBr = go.transform.parent.gameObject;
			if(__winBr) {
				__winBr.gameObject.SetActive(false);
			}
		}
	}

	
	/// <summary>
	/// Integer division truncates toward zero, so 450 gives 2 and -450 gives -2. The Y version
	/// works the same way.
	/// </summary>
	public static int showMapLocationX (int __mapX) {
        return __mapX / 200;
    }
    
    public static int showMapLocationY (int __mapY) {
       return __mapY / 200;
    }
	
	/// <summary>
	/// Copies each listed field by assignment. Fields not named here keep toData's current values.
	/// </summary>
	public static void copyData (ItemWarHeroList fromData,ItemWarHeroList toData) {
		toData.dataVo = fromData.dataVo;
		toData._id = fromData._id;
		toData._fromHero = fromData._fromHero;
		toData._heroPicStr = fromData._heroPicStr;
		
		toData._nowHp = fromData._nowHp;
		toData._maxHp = fromData._maxHp;
		toData._heroRank = fromData._heroRank;
		toData._userRigId = fromData._userRigId;
		toData._rigTypeId = fromData._rigTypeId;
		
		toData._heroLv = fromData._heroLv;
		
		toData._heroName = fromData._heroName;
		toData._heroPicStr = fromData._heroPicStr;
		
		toData._rank = fromData._rank;
		toData._range = fromData._range;
		
		toData._atk = fromData._atk;
		toData._hit = fromData._hit;
		toData._dodge = fromData._dodge;
		toData._speed = fromData._speed;
		
		toData._specialName1 = fromData._specialName1;
		toData._specialNum1 = fromData._specialNum1;
		toData._specialNumNext1 = fromData._specialNumNext1;
		
		toData._specialName2 = fromData._specialName2;
		toData._specialNum2 = fromData._specialNum2;
		toData._specialNumNext2 = fromData._specialNumNext2;
		
		toData._specialName3 = fromData._specialName3;
		toData._specialNum3 = fromData._specialNum3;
		toData._specialNumNext3 = fromData._specialNumNext3;
		
		toData._armyNum = fromData._armyNum;
		toData._armyHp = fromData._armyHp;
		toData._armyAtk = fromData._armyAtk;
	}
	
	
	/// <summary>
	/// Hit is capped at 2. The result is (fire * hit * 15)^0.89 + (def * dodge^0.78)^0.89,
	/// truncated to int. Example: fire 100, hit 1, def 0 gives 1500^0.89, about 671.
	/// </summary>
	public static int getFirePower (int __fire,int __def,float __hit,float __dodge) {
		if(__hit > 2) {
			__hit = 2f;
		}
		
		return (int)(System.Math.Pow(__fire * __hit * 15, 0.89f) + System.Math.Pow(__def * System.Math.Pow(__dodge, 0.78f), 0.89f));
		
	}

	/// <summary>
	/// Copies each entry's isOpen into Common.unlockFun, adding ids not yet present, so
	/// tipUnlockFun sees the new state. It then reapplies control visibility and refreshes SysWin's
	/// system buttons.
	/// </summary>
	public static void getFunList() {
		for(var i = 0;i < Common.funList.Count;i ++) {
			var __vo = Common.funList[i];
			if(!Common.unlockFun.ContainsKey(__vo.funId)) {
				Common.unlockFun.Add(__vo.funId,__vo.isOpen);
			} else {
				Common.unlockFun[__vo.funId] = __vo.isOpen;
			}
		}
		getUnlockFunList();
		if(SysWin.Instance) {
			SysWin.Instance.showSystemButton();
		}
	}
	
	
	/// <summary>
	/// Compares the level last stored for this user id (default 0) with the current level. When the
	/// current level is higher, it reports the level to the SDK and the analytics account, stores
	/// it, and opens BaseUpgradeWin. Because the level is saved first, the window appears once per
	/// level gained.
	/// </summary>
	public static void showLvUp () {
		if(PlayerPrefs.GetInt("PreUserLv_" + Common.userId,0) < Common.userVo.user_lv) {
			// 升级事件
			if(Common.userVo.user_lv > 0){
					SDKInit.updateSuccess();
			}
			TDGAAccount __account = TDGAAccount.SetAccount(Common.openId);
			__account.SetLevel(Common.userVo.user_lv);
			PlayerPrefs.SetInt("PreUserLv_" + Common.userId,Common.userVo.user_lv);
			
			Main.Instance.OpenWindow("BaseUpgradeWin");
			BaseUpgradeWin.Instance.initData();
			
			
		}
	}
	
	
	
	/// <summary>
	/// The argument must be a boxed long. Unboxing any other numeric type throws.
	/// </summary>
	public static void openHeroWin (object obj) {
		Common.chooseHeroId = (long)obj;
		Main.Instance.OpenWindow("HeroWin");
	}
	
	/// <summary>
	/// The argument must be a boxed sbyte; a boxed int would throw InvalidCastException.
	/// </summary>
	public static void openBuyResWin (object obj) {
		sbyte __buySortId = (sbyte)obj;
		
		Main.Instance.OpenWindow("BuyResWin");
		BuyResWin.Instance.buyResSortId = __buySortId;
		
	}
	
	
	/// <summary>
	/// Adds a ClickFrame highlight under the target only once, returning early if one already
	/// exists. The three overloads differ only in which ClickFrame field records the target.
	/// </summary>
	public static void buttonTip (UIButton __bt) {
		if(__bt.GetComponentInChildren<ClickFrame>())
		{
			return ;
		}
		GameObject __item = LoadRes.loadRes("ClickFrame");
		ClickFrame __clickFrame = NGUITools.AddChild(__bt.gameObject,__item).AddComponent<ClickFrame>();
		__clickFrame.clickBt = __bt;
	}
	
	public static void buttonTip (UISprite __bt) {
		if(__bt.GetComponentInChildren<ClickFrame>())
		{
			return ;
		}
		GameObject __item = LoadRes.loadRes("ClickFrame");
		ClickFrame __clickFrame = NGUITools.AddChild(__bt.gameObject,__item).AddComponent<ClickFrame>();
		__clickFrame.clickSprite = __bt;
	}
	
	public static void buttonTip (BoxCollider __bt) {
		if(__bt.GetComponentInChildren<ClickFrame>())
		{
			return ;
		}
		GameObject __item = LoadRes.loadRes("ClickFrame");
		ClickFrame __clickFrame = NGUITools.AddChild(__bt.gameObject,__item).AddComponent<ClickFrame>();
		__clickFrame.clickBox = __bt;
	}
	
	
	
	public static void gotoComment () {
	}

	/// <summary>
	/// Opens the window and passes the data only when no MemberBoxWin exists. An open window keeps
	/// its earlier data.
	/// </summary>
	public static void showMemberBoxWin (List<proto_guild_atk_info> __guildVos) {
		if(MemberBoxWin.Instance == null) {
			
			GameObject prefab = LoadRes.loadRes("MemberBoxWin");
			Main.Instance.OpenWindow("MemberBoxWin");
			MemberBoxWin.Instance.initData(__guildVos);
		}
	}
	
	/// <summary>
	/// Opens the guide window when absent; otherwise asks the open one for its next step.
	/// </summary>
	public static void openNewGuideWin () {
		if(NewGuideWin.Instance == null) {
			Main.Instance.OpenWindow("NewGuideWin");
		} else {
			NewGuideWin.Instance.sendGetNextSetp();
		}

	}
	
	/// <summary>
	/// Refreshes whichever item-related windows are open, for example after the bag contents
	/// change. The box window's label is set from getCardNum.
	/// </summary>
	public static void refreshWinItem () {
		if(BagWin.Instance) {
			BagWin.Instance.refreshData();
		}
		
		if(BoxWin.Instance) {
			BoxWin.Instance.boxNumLab.text = getCardNum().ToString();
		}
		
		if(GeneralWin.Instance) {
			GeneralWin.Instance.refreshData();
		}
		
		if(HeroWin.Instance) {
			HeroWin.Instance.refreshData();
		}
		
		if(WarWin.Instance) {
			WarWin.Instance.refreshData();
		}
		
		if(RepairWin.Instance) {
			RepairWin.Instance.refreshData();
		}
	}
	
	public static string Inter(string keyStr) {
		return Data.FindInter(keyStr);
	}

	public static string Inter(int keyStrId) {
		return Data.FindInterById(keyStrId);
	}
	
	/// <summary>
	/// Several sort ids share one text (4 and 5; 12, 13 and 14). An unlisted sort returns an empty
	/// string.
	/// </summary>
	public static string GetMapSortName (int __mapSortId) {
		string __mapSortName = string.Empty;
		if(__mapSortId == 1){
			__mapSortName = Inter(445);
		} else if(__mapSortId == 7){
			__mapSortName = Inter(446);
		} else if(__mapSortId == 4 || __mapSortId == 5){
			__mapSortName = Inter(447);
		} else if(__mapSortId == 2){
			__mapSortName = Inter(474);
		} else if(__mapSortId == 14 || __mapSortId == 12 || __mapSortId == 13){
			__mapSortName = Inter(515);
		} else if(__mapSortId == 8){
			__mapSortName = Inter(475);
		} else if(__mapSortId == 10){
			__mapSortName = Inter(544);
		} else if(__mapSortId == 11){
			__mapSortName = Inter(545);
		}
		return __mapSortName;
	}
	
	/// <summary>
	/// Wraps text in NGUI colour markup by rank. Ranks 2–5 have their own colours, and any other
	/// rank uses grey [C4C4C4]. Example: rank 4 gives "[E452FF]text[-]".
	/// </summary>
	public static string rankColor (string __str,int __rank) {
		string __newStr = "[C4C4C4]";
		switch(__rank) {
		case 2:
			__newStr = "[2CFF72]";
			break;
		case 3:
			__newStr = "[5FC3F8]";
			break;
		case 4:
			__newStr = "[E452FF]";
			break;
		case 5:
			__newStr = "[FFD33C]";
			break;
		}
		return __newStr + __str + "[-]";
	}
	
	/// <summary>
	/// Rig type names use consecutive text ids starting after 387, so type 1 reads id 388.
	/// </summary>
	public static string getRigTypeName (int __rigType) {
		return Inter(387+__rigType);
	}
	
	
	
	
	/// <summary>
	/// Animates the label from __nowNum to __nowNum + __changeNum. The step is ±1, or __changeNum /
	/// 30 when the change is larger than 30, giving about 30 steps. The coroutine runs on the
	/// label, so it stops if the label is disabled. Nothing happens at all if the label is inactive
	/// when called.
	/// </summary>
	public void changeNumMovie (UILabel __label,int __nowNum,int __changeNum,string __color="") {
		int __timeChangeNum = __changeNum > 0?1:-1;
		if(Math.Abs(__changeNum) > 30) {
			__timeChangeNum = __changeNum / 30;
		}
		if(__label.isActiveAndEnabled) {
			__label.StartCoroutine(changeNumTime(__label,__nowNum,__timeChangeNum,__nowNum + __changeNum,__color));
		}
		
	}
	
	IEnumerator changeNumTime (UILabel __label,int __nowNum,int __timeChangeNum,int __maxNum,string __color) {
		// Example: 1000 → 1250 uses a step of 8 and reaches 1256 after 32 steps, briefly
		// overshooting. The final assignment below then sets the exact target of 1250. A zero
		// change skips the loop. The check on __label ends the loop if the label is destroyed.
		while(__label && (__timeChangeNum > 0 && __nowNum < __maxNum || ( __timeChangeNum < 0 && __nowNum > __maxNum))) {
			__nowNum += __timeChangeNum;
			if(__color != string.Empty) {
				__label.text = __color + __nowNum + "[-]";
			} else {
				__label.text = __nowNum.ToString();
			}
			yield return Data.waitFixTime;
		}
		
		if(__label) {
			if(__color != string.Empty) {
				__label.text = __color + __maxNum + "[-]";
			} else {
				__label.text = __maxNum.ToString();
			}
		}
		
	}
	
	public void playGetItemMovieList (List<ItemGoods> __itemList) {
		StartCoroutine(getItemMovieList(__itemList));
	}
	
	/// <summary>
	/// Plays one item animation every 0.6 seconds. Null entries, or entries without goods data, are
	/// logged but still take their 0.6-second slot.
	/// </summary>
	IEnumerator getItemMovieList (List<ItemGoods> __itemList) {
		for(int i = 0;i < __itemList.Count;i ++) {
			var __item = __itemList[i];
			//播放得道具动画
			if(__item != null && __item.goodsVo != null) {
				getItemMovie(__item.goodsVo);
			} else if(__item == null) {
				Debug.Log("道具数组里有空数据");
			} else if(__item.goodsVo == null) {
				Debug.Log("道具有对应的数据查询不到" + __item.goodsImg);
			}
			yield return new WaitForSeconds(0.6f);
		}
	}

	
	
	/// <summary>
	/// Days are shown separately with text 1625, and the hours are the remainder within the day.
	/// Example: 90061 seconds gives "1", text 1625, a space, then "01:01:01".
	/// </summary>
	public static string secondToDayTime(int __second) {
        TimeSpan __ts = new  TimeSpan(0,0,__second);
		int day=(int)__ts.TotalDays;
		int hours = __ts.Hours;
		int minutes = __ts.Minutes;
		int seconds = __ts.Seconds;
		
		string __dayStr = day > 0 ? day + Inter(1625) +" ":String.Empty;
		string __hourStr = hours >= 10?hours.ToString():("0" + hours.ToString());
		string __minuteStr = minutes >= 10?minutes.ToString():("0" + minutes.ToString());//分钟
		string __secondsStr = seconds >= 10?seconds.ToString():("0" + seconds.ToString());//秒
		return __dayStr + __hourStr + ":" + __minuteStr + ":" + __secondsStr;
    }
	//hh:mm:ss
	public static string secondToTime(int __second) {
        TimeSpan __ts = new TimeSpan(0,0,__second);

		int hours = (int)__ts.TotalHours;
		int minutes = __ts.Minutes;
		int seconds = __ts.Seconds;
		
		string __minuteStr = hours >= 10?hours.ToString():("0" + hours.ToString());
		string __minuteStr2 = minutes >= 10?minutes.ToString():("0" + minutes.ToString());//分钟
		string __secondsStr = seconds >= 10?seconds.ToString():("0" + seconds.ToString());//秒
		return __minuteStr + ":" + __minuteStr2 + ":" + __secondsStr;
    }
	
	/// <summary>
	/// Minutes include the hours but not the days. So 3725 seconds gives "62:05", while 90061
	/// seconds drops its day and gives "61:01".
	/// </summary>
	public static string secondToTime2(int __second) {
		TimeSpan __ts = new TimeSpan(0,0,__second);
		
		int minutes = __ts.Minutes + __ts.Hours * 60;
		int seconds = __ts.Seconds;
		string __minuteStr = minutes >= 10?minutes.ToString():("0" + minutes.ToString());//分钟
		string __secondsStr = seconds >= 10?seconds.ToString():("0" + seconds.ToString());//秒
		return __minuteStr + ":" + __secondsStr;
	}
	
	/// <summary>
	/// No zero padding: 125 seconds gives "2m5s" and 45 gives "45s". Days are dropped, as in
	/// secondToTime2.
	/// </summary>
	public static string secondToTime3(int __second) {
		TimeSpan __ts = new TimeSpan(0,0,__second);
		int minutes = __ts.Minutes + __ts.Hours * 60;
		int seconds = __ts.Seconds;
		if(seconds < 0) {
			seconds = 0;
		}
		if(minutes > 0) {
			return minutes + "m" + seconds + "s";
			
		}
		return seconds + "s";
	}
	
	/// <summary>
	/// Picks only the largest whole unit: days with text 362, otherwise hours with 361, otherwise
	/// minutes with 360. Anything under a minute is shown as 1 minute. Example: 7200 seconds gives
	/// text 361 formatted with 2.
	/// </summary>
	public static string secondToTimeInof(TimeSpan __ts) {
		
		int days = (int)__ts.TotalDays;
		int hours = (int)__ts.TotalHours;
		int minutes = __ts.Minutes;
		string __maxDayStr = string.Empty;

		if(days > 0)
		{
			__maxDayStr = string.Format(Inter(362),days);
		} 
		else if(hours > 0)
		{
			__maxDayStr = string.Format(Inter(361),hours);
		}
		else if(minutes > 0)
		{
			__maxDayStr = string.Format(Inter(360),minutes);
		} else { 
			//低于一分钟变为1分钟
			__maxDayStr = string.Format(Inter(360),"1");
		}
		
		return __maxDayStr;
	}
	
	/// <summary>
	/// Same rules as the TimeSpan overload, applied to a count of seconds.
	/// </summary>
	public static string secondToTimeInof (int __second) {
		TimeSpan __ts = new TimeSpan(0,0,__second);
		
		int days = (int)__ts.TotalDays;
		int hours = (int)__ts.TotalHours;
		int minutes = __ts.Minutes;
		string __maxDayStr = string.Empty;

		if(days > 0)
		{
			__maxDayStr = string.Format(Inter(362),days);
		} 
		else if(hours > 0)
		{
			__maxDayStr = string.Format(Inter(361),hours);
		}
		else if(minutes > 0)
		{
			__maxDayStr = string.Format(Inter(360),minutes);
		} else { 
			//低于一分钟变为1分钟
			__maxDayStr = string.Format(Inter(360),"1");
		}
		
		return __maxDayStr;
	}
	
	/// <summary>
	/// An hour or more shows total hours and minutes with text 472, so one day and two hours shows
	/// 26 hours. Otherwise minutes are shown with text 473, plus one in this overload. Example: 150
	/// seconds shows 3 here but 2 in the int overload.
	/// </summary>
	public static string secondToTimeHourMinute (TimeSpan __ts) {
		
		int days = (int)__ts.TotalDays;
		int hours = (int)__ts.TotalHours;
		int minutes = __ts.Minutes;
		string __maxDayStr = string.Empty;

		if( days > 0 || hours > 0)
		{
			__maxDayStr = string.Format(Inter(472),hours,minutes);
		}
		else if(minutes > 0)
		{
			__maxDayStr = string.Format(Inter(473),minutes + 1);
		} else { 
			//低于一分钟变为1分钟
			__maxDayStr = string.Format(Inter(473),"1");
		}
		
		return __maxDayStr;
	}
	
	public static string secondToTimeHourMinute (int __second) {
		TimeSpan __ts = new TimeSpan(0,0,__second);
		int days = (int)__ts.TotalDays;
		int hours = (int)__ts.TotalHours;
		int minutes = __ts.Minutes;
		string __maxDayStr = string.Empty;

		if(days > 0 || hours > 0)
		{
			__maxDayStr = string.Format(Inter(472),hours,minutes);
		}
		else if(minutes > 0)
		{
			__maxDayStr = string.Format(Inter(473),minutes);
		} else { 
			//低于一分钟变为1分钟
			__maxDayStr = string.Format(Inter(473),"1");
		}
		
		return __maxDayStr;
	}
	
    /// <summary>
    /// dateStart is the Unix epoch converted to local time, so time must be a local DateTime for
    /// the difference to equal seconds since the epoch.
    /// </summary>
    public static int DateTimeToLinuxTime(DateTime time)
    {
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//获取1970年第一天
        return (int)(time - dateStart).TotalSeconds;//计算当前时间距离1970年第一天有多少秒
    }

    /// <summary>
    /// The value is treated as seconds: it is multiplied by 10,000,000 ticks and added to the
    /// local-time epoch. Example: 86400 gives one day after the epoch.
    /// </summary>
    public static DateTime LiunxTimeToDateTime(long timeStamp)
    {
        timeStamp = timeStamp * 10000000;
        TimeSpan toNow = new TimeSpan(timeStamp);  //从1970年到现在的时间
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));//获取1970年第一天
        return dateStart.Add(toNow);
    }
	
	
	
	/// <summary>
	/// Reuses the existing TipWin when there is one; otherwise it loads the prefab and adds a new
	/// one under Main.Instance.
	/// </summary>
	public static void tipWin (string __text) {
		if(TipWin.Instance) {
			TipWin.Instance.show(__text);
		} else {
			GameObject tipWinPre = LoadRes.loadRes("TipWin");
			TipWin __tipWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<TipWin>();
			__tipWin.gameObject.SetActive(true);
			__tipWin.show(__text);
		}
	}
	
	//用于显示指引点击道具窗口
	public static void showItemInfo (ItemGoods __item) {
		if(ItemGoodsWin.Instance) {
			ItemGoodsWin.Instance.show(__item);
		} else {
			GameObject tipWinPre = LoadRes.loadRes("ItemGoodsWin");
			ItemGoodsWin __itemInfoWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<ItemGoodsWin>();
			__itemInfoWin.gameObject.SetActive(true);
			__itemInfoWin.show(__item);
		}
	}
	
	
	/// <summary>
	/// While a NewItemWin is showing, further entries are appended to Common.newRigList as
	/// "name|pic|lv" strings instead of opening a second window.
	/// </summary>
	public static void showNewItemWin (string __name,string __pic,int __rigLvNum) {
		if(NewItemWin.Instance) {
			Common.newRigList.Add(__name + "|" + __pic + "|" + __rigLvNum);
		} else {
			GameObject tipWinPre = LoadRes.loadRes("NewItemWin");
			NewItemWin __newItemWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<NewItemWin>();
			__newItemWin.name = "NewItemWin";
			__newItemWin.gameObject.SetActive(true);
			__newItemWin.showMovie(__name,__pic,__rigLvNum);
		}
	}
	
	/// <summary>
	/// Goods of sort 7 open NewHeroWin. Other goods add an ItemTipsGoods entry to SysWin's list,
	/// which happens only when SysWin exists. A zero _num is changed to 1 on the passed Goods
	/// itself.
	/// </summary>
	public static void getItemMovie (Goods __goodsVo) {
		if(__goodsVo._goodsSortId == 7) {
			SoundAction.PlayUISound("sound_EmployHero");
			Main.Instance.OpenWindow("NewHeroWin");
			NewHeroWin.Instance.initData(__goodsVo);
		} else if(SysWin.Instance) {
			SoundAction.PlayUISound("weekGift");
			
			GameObject itemPre = LoadRes.loadRes("ItemTipsGoods");
			ItemTipsGoods itemTips = NGUITools.AddChild(SysWin.Instance.tipsGoodsList.gameObject,itemPre).AddComponent<ItemTipsGoods>();
			SysWin.Instance.tipsGoodsList.repositionNow = true;
			
			if(__goodsVo._num == 0) {
				__goodsVo._num = 1;
				Debug.Log("有道具获得数据为0");
			}
			itemTips._num = __goodsVo._num;
			itemTips._pic = __goodsVo._icon;
		}
	} 
	
	//描述小提示窗口---------------
	public static void desTipWin (GameObject go,bool s) {
		if(!s) {
			if(DesTipWin.Instance) {
				DesTipWin.Instance.closeWin();
			}
			return ;
		}
		
		if(DesTipWin.Instance == null) {
			Main.Instance.OpenWindow("DesTipWin");
			
		}

	    try {
			ItemData __data = go.GetComponent<ItemData>();
			string[] __arr = Inter(__data.id).Split('|');
		    DesTipWin.Instance.initData(__arr[0],__arr[1]);
		    DesTipWin.Instance.transform.position = go.transform.position;
		}catch{
		
		}
	}
	//小提示窗口---------------
	public static void tipTextWin (int __keyId) {
		tipTextWin(Inter(__keyId));
	}
	/// <summary>
	/// When _time on the existing WordTipWin is above 1000, that window is re-shown with the new
	/// text. Otherwise a further WordTipWin is added, so several can exist at once.
	/// </summary>
	public static void tipTextWin (string __text) {
		if(WordTipWin.Instance) {
			
			if(WordTipWin.Instance._time > 1000) {
				WordTipWin.Instance.reShow(__text);
			} else {
				GameObject tipWinPre = LoadRes.loadRes("WordTipWin");
				WordTipWin __tipWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<WordTipWin>();
				__tipWin.gameObject.SetActive(true);
				__tipWin.show(__text);
			}
		} else {
			GameObject tipWinPre = LoadRes.loadRes("WordTipWin");
			WordTipWin __tipWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<WordTipWin>();
			__tipWin.gameObject.SetActive(true);
			__tipWin.show(__text);
		}
		
	}
	
	public static void tipTextByInter (string __str) {
		tipTextWin(Inter(__str));
	}
	
	public static void tipTextByInter (int __result) {
		tipTextWin(Inter(__result));
	}
	
	//聊天窗口---------------
	public static void tipTalkWin (int __keyId) {
		// Opens TalkWin when absent. initData is called straight after OpenWindow, so Instance
		// must be set by then.
		if(TalkWin.Instance == null) {
			Main.Instance.OpenWindow("TalkWin");
		}
		TalkWin.Instance.initData(__keyId);
	}
	
	public static void tipTalkWin (string __str) {
		if(TalkWin.Instance == null) {
			Main.Instance.OpenWindow("TalkWin");
		}
		TalkWin.Instance.initData(__str);
	}
	
	//战斗过程提示
	public static void tipBattleTextWin (string __text) {
		if(BattleTipWin.Instance) {
			BattleTipWin.Instance.show(__text);
		} else {
			GameObject tipWinPre = LoadRes.loadRes("BattleTipWin");
			BattleTipWin __tipWin = NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<BattleTipWin>();
			__tipWin.gameObject.SetActive(true);
			__tipWin.show(__text);
		}
	}
	
	//确认窗口----------------
	public static void confirmWin (string __text,ConfirmWin.ConfirmClick __callBack,object __arg=null) {
		
		if(ConfirmWin.Instance) {
			ConfirmWin.Instance.show(__text,__callBack,__arg);
		} else {
			GameObject __prefab = LoadRes.loadRes("ConfirmWin");
			ConfirmWin __confirmWin = NGUITools.AddChild(Main.Instance.gameObject,__prefab).AddComponent<ConfirmWin>();
			__confirmWin.gameObject.SetActive(true);
			__confirmWin.show(__text,__callBack,__arg);
		}
	}
	
	//带取消
	public static void confirmWin (string __text,ConfirmWin.ConfirmClick __callBack,ConfirmWin.CancelClick __cancelCallBack,object __arg) {
		
		if(ConfirmWin.Instance) {
			ConfirmWin.Instance.show(__text,__callBack,__cancelCallBack,__arg);
		} else {
			GameObject __prefab = LoadRes.loadRes("ConfirmWin");
			ConfirmWin __confirmWin = NGUITools.AddChild(Main.Instance.gameObject,__prefab).AddComponent<ConfirmWin>();
			__confirmWin.gameObject.SetActive(true);
			__confirmWin.show(__text,__callBack,__cancelCallBack,__arg);
		}
	}
	
	public static void confirmWin (string __text,ConfirmWin.ConfirmClick __callBack,string __prefsName,object __arg) {
		
		if(ConfirmWin.Instance) {
			ConfirmWin.Instance.show(__text,__callBack,__arg,__prefsName);
		} else {
			GameObject __prefab = LoadRes.loadRes("ConfirmWin");
			ConfirmWin __confirmWin = NGUITools.AddChild(Main.Instance.gameObject,__prefab).AddComponent<ConfirmWin>();
			__confirmWin.gameObject.SetActive(true);
			__confirmWin.show(__text,__callBack,__arg,__prefsName);
		}
	}
	
	//战斗过程提示窗口--------------
	public static void showBattleWarningWin () {
		if(!BattleWarningWin.Instance) {
			GameObject tipWinPre = LoadRes.loadRes("BattleWarningWin");
			NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<BattleWarningWin>();
		}
	}
	
	//匹配战斗------------
	public static void showChooseBattleWin () {
		if(!ChooseBattleWin.Instance) {
			GameObject __prefab = LoadRes.loadRes("ChooseBattleWin");
			NGUITools.AddChild(Main.Instance.gameObject,__prefab).AddComponent<ChooseBattleWin>();
		}
	}
	
	//装备道具维修
	public static void showFinishRepair (int __needRepairItemNum,ConfirmWin.ConfirmClick __callFun) {
		if(PlayerPrefs.GetInt("IsNoTipUseRepairItem_"+ Common.userId) == 0) {
			if(__needRepairItemNum == 0) {
				__callFun(null);
			} else {
				confirmWin(string.Format(Inter(519),__needRepairItemNum),__callFun,"IsNoTipUseRepairItem_"+ Common.userId,null);
			}
		} else {
			__callFun(null);
		}
		
	}
	
	//购买钻石
	public static void tipBuyRmbWin (int __needMoney) {
		// The amount stored is the shortfall: a need of 500 with 320 owned gives 180. If the
		// window already exists, it keeps its earlier amount.
		if(!GoBuyRmbWin.Instance) {
			GameObject __prefab = LoadRes.loadRes("GoBuyRmbWin");
			GoBuyRmbWin __buyRmbWin = NGUITools.AddChild(Main.Instance.gameObject,__prefab).AddComponent<GoBuyRmbWin>();
			__buyRmbWin._needBuyMoney = __needMoney - Common.userVo.money;
		}
	}
	
	
	public static void showWaitWin () {
		if(!WaitWin.Instance) {
			GameObject tipWinPre = LoadRes.loadRes("WaitWin");
			NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<WaitWin>();
		}
	}
	
	public static void hideWaitWin () {
		if(WaitWin.Instance) {
			WaitWin.Instance.closeWin();
		}
	}
	
	/// <summary>
	/// Opens a WaitWin that reconnects only when the socket is missing or disconnected, a user id
	/// is set, the login window is absent, and no WaitWin is already shown.
	/// </summary>
	public static void showWaitConnectWin () {
		if(Common.socketVo == null || !Common.socketVo.socket.Connected) {
			if(Common.userId > 0 && LoginWin.Instance == null && !WaitWin.Instance) {
				GameObject tipWinPre = LoadRes.loadRes("WaitWin");
				WaitWin __waitWin =  NGUITools.AddChild(Main.Instance.gameObject,tipWinPre).AddComponent<WaitWin>();
				__waitWin.sendConnect();
				
			}
		}
	}

	/** JAVA时间戳
     * 将Unix时间戳转换为DateTime类型时间
     */
    public static string convertLongToDateTimeStr(long timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long lTime = timeStamp * 10000000;
        TimeSpan toNow = new TimeSpan(lTime);
		
        return dtStart.Add(toNow).ToString("yyyy-M-d HH:mm:ss");
    }
	
	/// <summary>
	/// Closes a connected socket first. The argument is unboxed as bool only when LoginWin exists;
	/// otherwise the Main scene is opened.
	/// </summary>
	public static void returnLoginWin (object obj) {
		
		if(Common.socketVo != null && Common.socketVo.socket != null && Common.socketVo.socket.Connected) {
			Common.socketVo.socket.Close();
		}
		
		if(LoginWin.Instance) {
			LoginWin.Instance.backLoginInput((bool)obj);
		} else {
			Main.Instance.openScene("Main");
		}
	}

	/// <summary>
	/// Records in Common where a task should lead: a window name, a building id, or a button-tip
	/// flag, depending on the task sort. It then navigates there and closes TaskWin. Sorts 7, 10,
	/// 11, 14, 18, 21, 29, 31 and 42 set only a building id and flags. Unlisted sorts just
	/// navigate. When a required function is locked, tipUnlockFun shows the tip and the method
	/// returns before navigating or closing TaskWin.
	/// </summary>
	public static void gotoTask (int __taskSortId,int __toolId) {
		if(__taskSortId == 1) {
			Common.autoOpenWin = "CityWin";
			Common.autoOpenBuildId = __toolId;
			Common.isTipBuildUpButton = true;
			
		} else if(__taskSortId == 2 || __taskSortId == 3 || __taskSortId == 4 || __taskSortId == 15 || __taskSortId == 17 ) {
			//是否解锁星域
			if(NearMapWin.Instance == null) {
				if(!tipUnlockFun(10)){
					return ;
				}
				Common.autoOpenWin = "NearMapWin";
				Common.autoOpenBuildId = 0;
				if (__taskSortId == 3) {
					// 3: 地图探索
					Common.autoOpenNearMapWinSort = 1;
				}
				if (__taskSortId == 2) {
					//2: 地图占领
					Common.autoOpenNearMapWinSort = 2;
				}
				if (__taskSortId == 4 || __taskSortId == 15 || __taskSortId == 17) {
					// 4/15/17: 资源采集
					Common.autoOpenNearMapWinSort = 4;
				}
			}
		} else if(__taskSortId == 6) {
			//礼包
			if(BoxWin.Instance == null) {
				Common.autoOpenWin = "BoxWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 7) {
			//打开制造飞船
			if(RigFactoryWin.Instance == null) {
				Common.autoOpenBuildId = 4;
				Common.autoOpenRigId = __toolId;
				Common.isTipRigFactoryButton = true;
			}
		} else if(__taskSortId == 8) {
			//打开背包
			if(BagWin.Instance == null) {
				Common.autoOpenWin = "BagWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 9) {
			//打开星域探索窗口
			if(StarExplorationWin.Instance == null) {
				Common.autoOpenWin = "StarExplorationWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 10 || __taskSortId == 11 || __taskSortId == 29 || __taskSortId == 42) {
			//打开强化
			if(StrengthenWin.Instance == null) {
				Common.autoOpenBuildId = 6;
				Common.isTipStrengthenButton = true;
			}
			//强化装备指定分类
			if(__taskSortId == 29) {
				Common.autoOpenEquipTypeId = __toolId;
			}
		} else if(__taskSortId == 14) {
			//科研
			if(ScienceWin.Instance == null) {
				
				if(!tipUnlockFun(4)){
					return ;
				}
				
				Common.autoOpenBuildId = 3;
				Common.autoOpenScienceId = __toolId;
				Common.isTipScienceButton = true;
			}
		} else if(__taskSortId == 16) {
			//打开维修界面
			if(RepairWin.Instance == null) {
				Common.autoOpenWin = "RepairWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 18) {
			//是否解锁勘探中心
			if(StarExplorationWin.Instance == null) {
				if(!tipUnlockFun(51)){
					return ;
				}
				Common.autoOpenBuildId = 2;
				Common.isTipDiscoverButton = true;
			}
		} else if(__taskSortId == 20) {
			//副本界面
			if(RaidWin.Instance == null) {
				
				if(!tipUnlockFun(2)){
					return ;
				}
				Common.autoOpenWin = "RaidWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 21) {
			//打开雇佣界面
			if(EmployHeroWin.Instance == null) {
				Common.autoOpenBuildId = 5;
				Common.isTipEmployButton = true;
			}
		} else if(__taskSortId == 23 || __taskSortId == 25) {
			//打开剧情界面
			if(StoryWin.Instance == null) {
				Common.autoOpenWin = "StoryWin";
				Common.autoOpenBuildId = 0;
				if(__taskSortId == 23) {
					//23对应章节level_id：简单
					Common.battleStoryIsHard = false;
					
				}
				//25对应章节level_id:困难
				if(__taskSortId == 25) {
					Common.isTipStoryHardButton = true;
				}
			}
		} else if(__taskSortId == 28) {
			//打开获取装备/道具的盒子
			if(BoxWin.Instance == null) {
				Common.autoOpenWin = "BoxWin";
				Common.autoOpenBuildId = 0;
			}
		} else if(__taskSortId == 31) {
			//科研      --跳转到指定的分类
			Common.autoOpenBuildId = 3;
			Common.isTipScienceButton = true;
			Common.autoOpenScienceId = __toolId;
		} else if(__taskSortId == 43) {
			//创建角色
			if(CreateRoleWin.Instance == null) {
				Common.autoOpenWin = "CreateRoleWin";
				Common.autoOpenBuildId = 0;
			}
		}
		
		// Map targets need an active Map: if it is showing, autoOpenWin runs now; otherwise the
		// map is opened and the Common fields are left set. All other targets open the city when
		// CityWin is not active, or are handled now.
		if(Common.autoOpenWin == "NearMapWin" || Common.autoOpenWin == "StarExplorationWin") {
			if(Map.Instance == null || !Map.Instance.isActiveAndEnabled) {
				if(tipUnlockFun(10)){
					SysWin.Instance.goMap(null);
				} else {
					Common.autoOpenWin = string.Empty;
					return ;
				}
			} else {
				autoOpenWin();
			}
		} else if(CityWin.Instance == null || !CityWin.Instance.isActiveAndEnabled){
			SysWin.Instance.goCity(SysWin.Instance.cityBt.gameObject);
		} else {
			autoOpenWin();
		}
		
		if(TaskWin.Instance != null) {
			TaskWin.Instance.closeWin();
		}
	}
	
	//自动打开建筑界面
	public static void autoOpenWin () {
		if(CityWin.Instance && Common.autoOpenBuildId > 0) {
			for (var i = 0; i < CityWin.Instance.movePanel.transform.childCount; i++) {
				Build __build = CityWin.Instance.movePanel.transform.GetChild(i).GetComponent<Build>();
				if(__build == null) {
					continue;
				}
				
				if(__build._buildId == Common.autoOpenBuildId) {
					CityWin.Instance.hideBuildButtonList(null);
					
					var __vec = -__build.transform.localPosition - CityWin.Instance.buildPanel.transform.localPosition;
					int __moveY = 0;
					int __moveX = 0;
					TweenPosition.Begin (CityWin.Instance.movePanel.gameObject, 1f, __vec + new Vector3(__moveX,__moveY,0));
					
					buttonTip(__build.buildBt);
					break;
				}
			} 
		}
		
		// Both fields are cleared only inside this block. A building id set without a window name
		// stays in Common. "CityWin" is used only as a marker, since the city is already showing.
		if(Common.autoOpenWin != string.Empty) {
			if(Common.autoOpenWin != "CityWin") {
				Main.Instance.OpenWindow(Common.autoOpenWin);
			}
			Common.autoOpenBuildId = 0;
			Common.autoOpenWin = string.Empty;
		}
	}
	
	
	/// <summary>
	/// Sets the "CityWin" marker and the building id, then opens the city or, if it is already
	/// active, handles the target now.
	/// </summary>
	public static void openBuildLvBox (int __buildSortId) {
		Common.autoOpenWin = "CityWin";
		Common.autoOpenBuildId = __buildSortId;
		if(CityWin.Instance == null || !CityWin.Instance.isActiveAndEnabled){
			SysWin.Instance.goCity(SysWin.Instance.cityBt.gameObject);
		} else {
			autoOpenWin();
		}
	}
	
	
	
	//关所有windows
	public static void closeAllWin () {
		if(AcrossWin.Instance) {
			AcrossWin.Instance.gameObject.SetActive(false);
		}
		if(AcrossShopWin.Instance) {
			AcrossShopWin.Instance.closeWin();
		}
		if(AcrossRigWin.Instance) {
			AcrossRigWin.Instance.closeWin();
		}
		if(AcrossPositionWin.Instance) {
			AcrossPositionWin.Instance.closeWin();
		}
		if(AcrossMapWin.Instance) {
			AcrossMapWin.Instance.closeWin();
		}
		if(AcrossLeagueWin.Instance) {
			AcrossLeagueWin.Instance.closeWin();
		}
		if(ArenaWin.Instance) {
			ArenaWin.Instance.closeWin();
		}
		if(ActivityWin.Instance) {
			ActivityWin.Instance.closeWin();
		}
		if(BuyResWin.Instance) {
			BuyResWin.Instance.closeWin();
		}
		if(BaseBattleWin.Instance) {
			BaseBattleWin.Instance.closeWin();
		}
		if(BattleReportWin.Instance) {
			BattleReportWin.Instance.closeWin();
		} 
		if(BagWin.Instance) {
			BagWin.Instance.closeWin();
		}
		if(BattleReportListWin.Instance) {
			BattleReportListWin.Instance.closeWin(null);
		}
		if(BattleListWin.Instance) {
			BattleListWin.Instance.closeWin(null);
		}
		if(BattleScienceWin.Instance) {
			BattleScienceWin.Instance.closeWin();
		}
		if(BossWin.Instance) {
			BossWin.Instance.closeWin();
		}
		if(FortressWin.Instance) {
			FortressWin.Instance.closeWin();
		}
		if(BattleWarningWin.Instance) {
			BattleWarningWin.Instance.closeWin();
		}
		if(CityWin.Instance) {
			CityWin.Instance.hideBuildButtonList(null);
		}
		if(TaskWin.Instance) {
			TaskWin.Instance.closeWin();
		}
		if(ChatWin.Instance) {
			ChatWin.Instance.closeWin();
		}
		if(BoxWin.Instance) {
			BoxWin.Instance.closeWin();
		}
		if(ChallengeWin.Instance) {
			ChallengeWin.Instance.closeWin();
		}
		if(EmployHeroWin.Instance) {
			EmployHeroWin.Instance.closeWin();
		}
		if(EventWin.Instance) {
			EventWin.Instance.closeWin(null);
		}
		if(FirstPayWin.Instance) {
			FirstPayWin.Instance.closeWin();
		}
		if(FormationWin.Instance) {
			FormationWin.Instance.closeWin();
		}
		if(GateWin.Instance) {
			GateWin.Instance.closeWin();
		}
		if(GalaxyMapWin.Instance) {
			GalaxyMapWin.Instance.closeWin();
		}
		if(GeneralWin.Instance) {
			GeneralWin.Instance.closeWin();
		}
		if(HeroWin.Instance) {
			HeroWin.Instance.closeWin();
		}
		if(InteriorWin.Instance) {
			InteriorWin.Instance.closeWin();
		}
		if(LeagueWin.Instance) {
			LeagueWin.Instance.closeWin();
		}
		if(PushGiftWin.Instance) {
			PushGiftWin.Instance.closeWin();
		}
		if(LeagueBattleWin.Instance) {
			LeagueBattleWin.Instance.closeWin();
		}
		if(LeagueRaidWin.Instance) {
			LeagueRaidWin.Instance.closeWin();
		}
		if(MemberBoxWin.Instance) {
			MemberBoxWin.Instance.closeWin();
		}
		if(MineWin.Instance) {
			MineWin.Instance.closeWin(null);
		}
		if(MarchWin.Instance) {
			MarchWin.Instance.closeWin();
		}
		if(MedalWin.Instance) {
			MedalWin.Instance.closeWin();
		}
		if(NearMapWin.Instance) {
			NearMapWin.Instance.closeWin();
		}
		if(NewItemWin.Instance) {
			NewItemWin.Instance.closeWin();
		}
		if(OperationWin.Instance) {
			OperationWin.Instance.closeWin();
		}
		if(RigFactoryWin.Instance) {
			RigFactoryWin.Instance.closeWin();
		}
		if(RaidWin.Instance) {
			RaidWin.Instance.closeWin();
		}
		if(RepairWin.Instance) {
			RepairWin.Instance.closeWin();
		}
		if(RelicsWin.Instance) {
			RelicsWin.Instance.closeWin();
		}
		if(StrengthenWin.Instance) {
			StrengthenWin.Instance.closeWin();
		}
		if(ShopWin.Instance) {
			ShopWin.Instance.closeWin();
		}
		if(SpecialShopWin.Instance) {
			SpecialShopWin.Instance.closeWin();
		}
		if(StoryWin.Instance) {
			StoryWin.Instance.closeWin();
		}
		if(StarExplorationWin.Instance) {
			StarExplorationWin.Instance.closeWin();
		}
		if(TradingWin.Instance) {
			TradingWin.Instance.closeWin();
		}
		if(UserInfoWin.Instance) {
			UserInfoWin.Instance.closeWin();
		}
		if(UserRankWin.Instance) {
			UserRankWin.Instance.closeWin();
		}
		if(VipWin.Instance) {
			VipWin.Instance.closeWin();
		}
		if(WarWin.Instance) {
			WarWin.Instance.closeWin();
		}
	}
	
	//关闭些小window
	public static void closeSomeWin () {
		if(TaskWin.Instance) {
			TaskWin.Instance.closeWin();
		}
		if(ChatWin.Instance) {
			ChatWin.Instance.closeWin();
		}
		if(MineWin.Instance) {
			MineWin.Instance.closeWin(null);
		}
		if(BagWin.Instance) {
			BagWin.Instance.closeWin();
		}
		if(BattleListWin.Instance) {
			BattleListWin.Instance.closeWin(null);
		}
		if(LeagueWin.Instance) {
			LeagueWin.Instance.closeWin();
		}
		if(BattleReportWin.Instance) {
			BattleReportWin.Instance.closeWin();
		}
		if(RigFactoryWin.Instance) {
			RigFactoryWin.Instance.closeWin();
		}
		if(StrengthenWin.Instance) {
			StrengthenWin.Instance.closeWin();
		}
		if(BattleReportListWin.Instance) {
			BattleReportListWin.Instance.closeWin(null);
		}
		if(BoxWin.Instance) {
			BoxWin.Instance.closeWin();
		}
		if(ShopWin.Instance) {
			ShopWin.Instance.closeWin();
		}
		if(RaidWin.Instance) {
			RaidWin.Instance.closeWin();
		}
		if(NearMapWin.Instance) {
			NearMapWin.Instance.closeWin();
		}
		if(VipWin.Instance) {
			VipWin.Instance.closeWin();
		}
		if(UserInfoWin.Instance) {
			UserInfoWin.Instance.closeWin();
		}
		if(EventWin.Instance) {
			EventWin.Instance.closeWin(null);
		}
		if(SpecialShopWin.Instance) {
			SpecialShopWin.Instance.closeWin();
		}
		if(MarchWin.Instance) {
			MarchWin.Instance.closeWin();
		}
		if(AutoShopWin.Instance) {
			AutoShopWin.Instance.closeWin();
		}
	}
	
	
	//移动到指定地图坐标
	public static void gotoMoveToMap (sbyte __areaId,int _mapX,int _mapY) {
		if(__areaId == Common.mapAreaId) {
			if(Map.Instance) {
				Map.Instance.moveToXY(_mapX,_mapY);
			} else {
				Common.moveMapX = _mapX;
				Common.moveMapY = _mapY;
				if(tipUnlockFun(10)){
					SysWin.Instance.goMap(null);
				} else {
					Common.autoOpenWin = string.Empty;
				}
			}
		} else {
			//跳到目的地
			Common.moveMapX = _mapX;
			Common.moveMapY = _mapY;
			jumpMapAreaById(__areaId);
		}
	}
	
	//移动到目标
	public static void gotoMoveToMap (sbyte __areaId,int _mapSortId,long _mapId) {
		if(__areaId == Common.mapAreaId) {
			if(Map.Instance) {
				Map.Instance.moveToTarget(_mapId,_mapSortId,true);
			} else {
				Common.moveTargetSortId = _mapSortId;
				Common.moveTargetId = _mapId;
				if(tipUnlockFun(10)){
					SysWin.Instance.goMap(null);
				} else {
					Common.autoOpenWin = string.Empty;
				}
			}
		} else {
			//跳到目的地
			Common.moveTargetSortId = _mapSortId;
			Common.moveTargetId = _mapId;
			jumpMapAreaById(__areaId);
		}
	}

	//用金币充值
	public static void gotoPay(int __payGameId, float __needRMB) {
		ProductVo __productVo = Common.productIdList.Find(new Predicate<ProductVo>((ProductVo n) => {
			return n.payGameId == __payGameId;
		}));

		if(__productVo != null) {
			Common.productId = __productVo.productId;
			Common.payGameId = __payGameId;
			Common.readyBuyRMB = __needRMB;
			Common.productName = __productVo.productName;
			//android充值获取订单
			send_pay_moeny __send = new send_pay_moeny();
			__send.pay_game_id = __payGameId;
			Net.send((ushort)13103, __send);
			showWaitWin();
		} else {
			tipTextWin("缺少 PayGame 数据");
		}
	}

	//在线购买资源
	public static void showBuyRmbWin () {
		// Calls SDKInit.pay before showing the window. An open BuyRmbWin switches to its paying
		// state instead of being opened again.
		SDKInit.pay();
		if(BuyRmbWin.Instance) {
			BuyRmbWin.Instance.showPaying();
		} else {
			Main.Instance.OpenWindow("BuyRmbWin");
		}
	}
	
	//加载粒子动画
	public static void loadParticleMovie (string __movieName,string __sound,float __scale,float __time) {
		// Adds the particle prefab under the movie layer with the given scale and lifetime. The
		// sound is played only when a name is given.
		GameObject prefab = LoadRes.loadRes(__movieName);
		ParticleMovie __move = NGUITools.AddChild(Main.Instance.movieLayer.gameObject,prefab).AddComponent<ParticleMovie>();
		__move.scaleSize = __scale;
		__move.destroyTime = __time;
		if(__sound != string.Empty) {
			SoundAction.PlayUISound(__sound);
		}
	}
	
	
	

	/// <summary>
	/// Inverse of CompressString: Base64 text is decoded, gunzipped and read as UTF-8.
	/// </summary>
	public static string DecompressString(string str) {
		string strRe = string.Empty;
		byte[] bytRe = Convert.FromBase64String(str);
		byte[] bytStr = Decompress(bytRe);
		strRe = Encoding.GetEncoding("UTF-8").GetString(bytStr);
		return strRe;
	}

	/// <summary>
	/// Reads the gzip stream in 4096-byte blocks until Read returns 0 or less. Any failure is
	/// rethrown as a plain Exception carrying only the original message.
	/// </summary>
	public static byte[] Decompress(byte[] data) {
		try {
			using (MemoryStream msData = new MemoryStream(data)) {
				using (GZipInputStream compressedzipStream = new GZipInputStream(msData)) {
					using (MemoryStream outBuffer = new MemoryStream()) {
						byte[] block = new byte[4096];
						while (true) {
							int bytesRead = compressedzipStream.Read(block, 0, block.Length);
							if (bytesRead <= 0)
								break;
							else
								outBuffer.Write(block, 0, bytesRead);
						}
						compressedzipStream.Close();
						msData.Close();
						outBuffer.Position = 0;
						data = outBuffer.ToArray();
						outBuffer.Close();
						return data;
					}
				}
			}
		} catch (Exception e) {
			throw new Exception(e.Message);
		}
	}

	/// <summary>
	/// Gzips the string's bytes and returns them as Base64 text.
	/// </summary>
	public static string CompressString(string stringToCompress) {
		byte[] buffer = CompressToByte(stringToCompress);
		string gzipedString = Convert.ToBase64String(buffer);
		return gzipedString;
	}
	
	private static byte[] Compress(byte[] bytesToCompress) {
		byte[] buffer = null;
		using (MemoryStream msData = new MemoryStream()) {
			// The gzip stream is closed before ToArray so its final block and trailer are written
			// into msData. MemoryStream.ToArray still works after the stream is closed.
			using (GZipOutputStream compressionzipStream = new GZipOutputStream(msData)) {
				compressionzipStream.Write(bytesToCompress, 0, bytesToCompress.Length);
				compressionzipStream.Close();
				buffer = msData.ToArray();
			}
			msData.Close();
		}
		return buffer;
	}

	private static byte[] CompressToByte(string stringToCompress) {
		byte[] toBytes = Encoding.Default.GetBytes(stringToCompress);
		return Compress(toBytes);
	}
	
	public static void gotoDownload (object obj) {
		SoundAction.PlayUISound("buttonAll");
		Application.OpenURL(Common.UpdateDownloadUrl);
	}
	
	/// <summary>
	/// Shared state for autoFindPath and findTransfer: the gate planet list, the path found, the
	/// visited ids and the target gate id. Each autoFindPath call rebuilds it.
	/// </summary>
	static List<planet_config> gateTransferList = new List<planet_config>();
    static List<planet_config> roadTransferList = new List<planet_config>();
    static List<double> checkSceneId = new List<double>();
    static int toPlanetId = 0;
    /// <summary>
    /// Depth-first search between gate planets (Map_Sort_Id 10), from the current area's gate
    /// toward the target area's gate. It returns early when either gate is missing. The path is
    /// only written to the log. It is the first path found, not necessarily the shortest.
    /// </summary>
    public static void autoFindPath(int __toAreaId)
    {
        gateTransferList = planet_config.GetList(false).FindAll(new Predicate<planet_config>((planet_config n) => {
	return n.Map_Sort_Id == 10;
			}));
			
			
		var __releaseVo = planet_config.GetList(false).Find(new Predicate<planet_config>((planet_config n) => {
			return n.Map_Area_Id == __toAreaId && n.Map_Sort_Id == 10;
		}));
		if(__releaseVo == null)
		{
			return;
		}
		toPlanetId = __releaseVo.Id;
		
		
		var __fromConfigVo = planet_config.GetList(false).Find(new Predicate<planet_config>((planet_config n) => {
			return n.Map_Area_Id == Common.mapAreaId && n.Map_Sort_Id == 10;
	      		
	    }));
	    
		if(__fromConfigVo == null)
		{
			return;
		}
		int __toSceneId = __fromConfigVo.Id;
        checkSceneId = new List<double>();
        checkSceneId.Add(__toSceneId);
        roadTransferList = new List<planet_config>();
        findTransfer(__toSceneId);
        planet_config sceneTransferVo = null;
        if (roadTransferList.Count > 0)
        {
            sceneTransferVo = roadTransferList[roadTransferList.Count - 1];
        }
        if (sceneTransferVo != null)
        {
            for (int i = 0; i < roadTransferList.Count; i++)
            {
                Debug.Log(roadTransferList[i].Id);
            }
        }
    }

    static bool findTransfer(int __nowSceneId)
    {
        // A gate is a next step when its To_Planet_Arr lists the current id, so links are followed
        // from destination back to source. The ids are compared as strings after splitting on ','.
        List<planet_config> itemVos = gateTransferList.FindAll(new Predicate<planet_config>((planet_config n) => {
		return n.To_Planet_Arr.Split(',').ToList().Contains(__nowSceneId.ToString());
			}));
        int count = itemVos.Count;
        for (int i = 0; i < count; i++)
        {
            planet_config sceneTransferVo = itemVos[i];
            // Visited ids are recorded before recursing, so cycles between gates end. The start
            // gate is marked from the outset.
            if (checkSceneId.Contains(sceneTransferVo.Id))
            {
                continue;
            }
            checkSceneId.Add(sceneTransferVo.Id);
            if (sceneTransferVo.Id == toPlanetId)
            {
                roadTransferList.Add(sceneTransferVo);
                return true;
            }
            else
            {
                if (findTransfer(sceneTransferVo.Id))
                {
                    // Gates are added as the recursion unwinds. The list therefore starts with the
                    // target gate and ends with the gate next to the start, and the start gate
                    // itself is not included.
                    roadTransferList.Add(sceneTransferVo);
                    return true;
                }
            }
        }
        return false;
    }
	/// <summary>
	/// A non-empty string cached in PlayerPrefs under the name without ".json" is used when
	/// IsLoadLocalConfigVer is 0. Otherwise the TextAsset of that name is loaded from Resources. A
	/// missing asset makes asset.text throw, which shows a tipWin and returns an empty string.
	/// </summary>
	public static string getJosnStr(string fileName)
    {
		string __fileName = fileName.Replace(".json",string.Empty);
        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(__fileName, string.Empty)) && Common.IsLoadLocalConfigVer == 0)
        {
            return PlayerPrefs.GetString(__fileName);
        }
        string cardJson = string.Empty;
		try {
       		 TextAsset asset = (TextAsset)Resources.Load(__fileName);
       		 cardJson = asset.text;
		}catch {
			tipWin("配置文件有错：" + fileName);
		}
        return cardJson;
    }
}
