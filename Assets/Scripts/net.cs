/*
 * Connects to the game server and moves messages between the socket layer and the open UI windows.
 * Constructing a Net registers the static receive and close handlers on SocketComply only on the
 * first construction, then opens a connection stored in Common.socketVo, which the send methods
 * use. Each received message is routed by the hundreds part of its head code to the requestData
 * handler of the window that owns that range, through Main.Instance.AddServerTask; messages for
 * closed windows are dropped. send serializes outgoing objects with proto_config, and recv decodes
 * incoming bytes back into objects, logging anything it cannot decode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;

public class Net
{
	/// <summary>
	/// Guards the event subscriptions so that building Net again to reconnect does not attach the
	/// handlers twice, which would route every message twice.
	/// </summary>
	public static bool isFirst = true;
	public Net ()
	{
		if (isFirst) {
			SocketComply._serverAcceptEvent += SocketControlCenter;
			SocketComply._socketCloseEvent += CloseSocket;
			isFirst = false;
		}
		// Runs on every construction, so each new Net replaces Common.socketVo with a fresh
		// connection.
		Common.socketVo = SocketComply.Connect (Common.serverIp, Common.serverPort);
	}
	/// <summary>
	/// Routes one server message by its head code. The group is the head divided by 100 and rounded
	/// down; for example, 10307 * 0.01 = 103.07, floored to 103. Each group goes to a window's
	/// requestData through Main.Instance.AddServerTask only if that window's Instance is non-null;
	/// otherwise the message is discarded. Groups with no case, such as 124 or 150, fall to default
	/// and go to Main.
	/// </summary>
	public static void SocketControlCenter (ServerData e)
	{
		int Head = e.HeadData;
		switch ((int)Mathf.Floor (Head * 0.01f)) {
		case 100:
			if (LoginWin.Instance) {
				Main.Instance.AddServerTask (LoginWin.Instance.requestData, e);
			} 
			break;
		case 101:
			if (CreateRoleWin.Instance) { 
				Main.Instance.AddServerTask (CreateRoleWin.Instance.requestData, e);
			}  
			break;
		case 102:
			if (Battle.Instance) {
				Main.Instance.AddServerTask (Battle.Instance.requestData, e);
			} 
			break;
		case 103:
			// 10307 is the only head in group 103 that goes to BuildingSpeedUpWin. Every other
			// 103xx head goes to CityWin, even when BuildingSpeedUpWin is open.
			if (Head == 10307) {
				if (BuildingSpeedUpWin.Instance) {
					Main.Instance.AddServerTask (BuildingSpeedUpWin.Instance.requestData, e);
				}
			} else {
				if (CityWin.Instance) {
					Main.Instance.AddServerTask (CityWin.Instance.requestData, e);
				} 
			}
			break;
		case 104:
			if (FortressWin.Instance) {
				Main.Instance.AddServerTask (FortressWin.Instance.requestData, e);
			} 
			break;
		case 105:
			if (TaskWin.Instance) {
				Main.Instance.AddServerTask (TaskWin.Instance.requestData, e);
			}
			break;
		case 106:
			if (WarWin.Instance) {
				Main.Instance.AddServerTask (WarWin.Instance.requestData, e);
			} 
			break;
		case 107:
			if (RigFactoryWin.Instance) {
				Main.Instance.AddServerTask (RigFactoryWin.Instance.requestData, e);
			} 
			break;
		case 108:
			if (Map.Instance) {
				Main.Instance.AddServerTask (Map.Instance.requestData, e);
			} 
			break;
		case 109:
			// Where several windows share a group, the first non-null Instance in the chain gets
			// the message and later ones get nothing. For example, with both BoxWin and
			// AutoShopWin open, only BoxWin sees a 109xx head.
			if (BoxWin.Instance) {
				Main.Instance.AddServerTask (BoxWin.Instance.requestData, e);
			} else if (AutoShopWin.Instance) {
				Main.Instance.AddServerTask (AutoShopWin.Instance.requestData, e);
			}
			break;
		case 110:
			if (HeroWin.Instance) {
				Main.Instance.AddServerTask (HeroWin.Instance.requestData, e);
			} 
			break;
		case 111:
			if (ScienceWin.Instance) {
				Main.Instance.AddServerTask (ScienceWin.Instance.requestData, e);
			} else if (BattleScienceWin.Instance) {
				Main.Instance.AddServerTask (BattleScienceWin.Instance.requestData, e);
			}
			break;
		case 112:
			if (BattleListWin.Instance) {
				Main.Instance.AddServerTask (BattleListWin.Instance.requestData, e);
			}
			break;
		case 113:
			if (BattleReportWin.Instance) {
				Main.Instance.AddServerTask (BattleReportWin.Instance.requestData, e);
			}
			break;
		case 114:
			if (BattleReportListWin.Instance) {
				Main.Instance.AddServerTask (BattleReportListWin.Instance.requestData, e);
			}
			break;
		case 115:
			if (StrengthenWin.Instance) {
				Main.Instance.AddServerTask (StrengthenWin.Instance.requestData, e);
			}
			break;
		case 116:
			if (RepairWin.Instance) {
				Main.Instance.AddServerTask (RepairWin.Instance.requestData, e);
			}
			break;      
		case 117:
			if (StarExplorationWin.Instance) {
				Main.Instance.AddServerTask (StarExplorationWin.Instance.requestData, e);
			}
			break;   
		case 118:
			if (EmployHeroWin.Instance) {
				Main.Instance.AddServerTask (EmployHeroWin.Instance.requestData, e);
			}
			break;    
		case 119:
			if (ShopWin.Instance) {
				Main.Instance.AddServerTask (ShopWin.Instance.requestData, e);
			} else if (PromotionWin.Instance) {
				Main.Instance.AddServerTask (PromotionWin.Instance.requestData, e);
			} else if (FirstPayWin.Instance) {
				Main.Instance.AddServerTask (FirstPayWin.Instance.requestData, e);
			}
			break;    
		case 120:
			if (WorldMapWin.Instance) {
				Main.Instance.AddServerTask (WorldMapWin.Instance.requestData, e);
			} else if (ChooseRoadWin.Instance) {
				Main.Instance.AddServerTask (ChooseRoadWin.Instance.requestData, e);
			}
			break;  
		case 121:
			if (RaidWin.Instance) {
				Main.Instance.AddServerTask (RaidWin.Instance.requestData, e);
			}
			break;
		case 122:
			if (LeagueWin.Instance) {
				Main.Instance.AddServerTask (LeagueWin.Instance.requestData, e);
			}
			break;
		case 123:
			if (ChatWin.Instance) {
				Main.Instance.AddServerTask (ChatWin.Instance.requestData, e);
			}
			break;
		case 125:
			if (SocialWin.Instance) {
				Main.Instance.AddServerTask (SocialWin.Instance.requestData, e);
			}
			break;
		case 126:
			// OperationWin gets group 126 only when WeekGiftWin is closed. It also gets group 146,
			// and group 154 when MedalWin is closed.
			if (WeekGiftWin.Instance) {
				Main.Instance.AddServerTask (WeekGiftWin.Instance.requestData, e);
			} else if (OperationWin.Instance) {
				Main.Instance.AddServerTask (OperationWin.Instance.requestData, e);
			}
			break;
		case 127:
			if (BagWin.Instance) {
				Main.Instance.AddServerTask (BagWin.Instance.requestData, e);
			}
			break;
		case 128:
			if (UserInfoWin.Instance) {
				Main.Instance.AddServerTask (UserInfoWin.Instance.requestData, e);
			} else if (BossWin.Instance) {
				Main.Instance.AddServerTask (BossWin.Instance.requestData, e);
			}
			break;
		case 129:
			if (NewGuideWin.Instance) {
				Main.Instance.AddServerTask (NewGuideWin.Instance.requestData, e);
			}
			break;
		case 130:
			if (VipWin.Instance) {
				Main.Instance.AddServerTask (VipWin.Instance.requestData, e);
			}
			break;
		case 131:
			if (SysWin.Instance) {
				Main.Instance.AddServerTask (SysWin.Instance.requestData, e);
			}
			break;
		case 132:
			if (MineWin.Instance) {
				Main.Instance.AddServerTask (MineWin.Instance.requestData, e);
			}
			break;
		case 133:
			if (GateWin.Instance) {
				Main.Instance.AddServerTask (GateWin.Instance.requestData, e);
			}
			break;
			
		case 134:
			if (EventWin.Instance) {
				Main.Instance.AddServerTask (EventWin.Instance.requestData, e);
			}
			break;
		case 135:
			if (MarchWin.Instance) {
				Main.Instance.AddServerTask (MarchWin.Instance.requestData, e);
			}
			break;
		case 136:
			if (SpecialShopWin.Instance) {
				Main.Instance.AddServerTask (SpecialShopWin.Instance.requestData, e);
			}
			break;
		case 137:
			if (TradingWin.Instance) {
				Main.Instance.AddServerTask (TradingWin.Instance.requestData, e);
			}
			break;
		case 138:
			if (ArenaWin.Instance) {
				Main.Instance.AddServerTask (ArenaWin.Instance.requestData, e);
			}
			break;
		case 139:
			if (GeneralWin.Instance) {
				Main.Instance.AddServerTask (GeneralWin.Instance.requestData, e);
			} else if (ChallengeWin.Instance) {
				Main.Instance.AddServerTask (ChallengeWin.Instance.requestData, e);
			}
			break;
		case 140:
			if (InteriorWin.Instance)	
				Main.Instance.AddServerTask (InteriorWin.Instance.requestData, e);
			break;	
		case 141:
			if (StoryWin.Instance)
				Main.Instance.AddServerTask (StoryWin.Instance.requestData, e);
			break;
		case 142:
			if (UnLockWin.Instance)
				Main.Instance.AddServerTask (UnLockWin.Instance.requestData, e);
			break;
		case 143:
			if (TalkWin.Instance)
				Main.Instance.AddServerTask (TalkWin.Instance.requestData, e);
			break;
			
		case 144:
			if (ActivityWin.Instance)
				Main.Instance.AddServerTask (ActivityWin.Instance.requestData, e);
			break;
		case 146:
			if (OperationWin.Instance)
				Main.Instance.AddServerTask (OperationWin.Instance.requestData, e);
			break;
		case 147:
			if (LeagueBattleWin.Instance)
				Main.Instance.AddServerTask (LeagueBattleWin.Instance.requestData, e);
			break;	
		// Group 148 is always ignored, even though default would otherwise hand it to Main.
		case 148:
			break;
		case 149:
			if (UserRankWin.Instance)
				Main.Instance.AddServerTask (UserRankWin.Instance.requestData, e);
			break;
		case 151:
			if (BuyResWin.Instance)
				Main.Instance.AddServerTask (BuyResWin.Instance.requestData, e);
			break;
		case 152:
			if (BaseBattleWin.Instance)
				Main.Instance.AddServerTask (BaseBattleWin.Instance.requestData, e);
			break;
		
		case 154:
			if (MedalWin.Instance)
				Main.Instance.AddServerTask (MedalWin.Instance.requestData, e);
			else if (OperationWin.Instance)
				Main.Instance.AddServerTask (OperationWin.Instance.requestData, e);
			break;
		case 155:
			if (FormationWin.Instance)
				Main.Instance.AddServerTask (FormationWin.Instance.requestData, e);
			break;
		case 156:
			if (LeagueRaidWin.Instance)
				Main.Instance.AddServerTask (LeagueRaidWin.Instance.requestData, e);
			break;
		case 158:
			if (RelicsWin.Instance) {
				Main.Instance.AddServerTask (RelicsWin.Instance.requestData, e);
			}
			break; 
		// Groups 159 and 160 are split by the full head rather than by group. Any head not listed,
		// such as 15911 or 16001, goes to AcrossWin.
		case 159: 
		case 160: 
			switch (Head) {
			case 15901: 
			case 15903: 
			case 15904: 
			case 15906: 
			case 15907: 
			case 15910:  
				if (AcrossRigWin.Instance)
					Main.Instance.AddServerTask (AcrossRigWin.Instance.requestData, e);
				break;
			case 15902: 
			case 15905: 
			case 16003: 
				if (AcrossPositionWin.Instance)
					Main.Instance.AddServerTask (AcrossPositionWin.Instance.requestData, e);
				break;
			case 15908: 
			case 15909: 
				if (AcrossShopWin.Instance)
					Main.Instance.AddServerTask (AcrossShopWin.Instance.requestData, e);
				break;
			case 16005: 
				if (AcrossLeagueWin.Instance)
					Main.Instance.AddServerTask (AcrossLeagueWin.Instance.requestData, e);
				break;
			case 16006: 
				if (AcrossMapWin.Instance)
					Main.Instance.AddServerTask (AcrossMapWin.Instance.requestData, e);
				break;
			default: 
				if (AcrossWin.Instance)
					Main.Instance.AddServerTask (AcrossWin.Instance.requestData, e);
				break;
			}
			break;
		case 162:
			if (LeagueCompetitionWin.Instance)
				Main.Instance.AddServerTask (LeagueCompetitionWin.Instance.requestData, e);
			break; 
		case 164:
			if (LeaguePlanetWin.Instance) {
				Main.Instance.AddServerTask (LeaguePlanetWin.Instance.requestData, e);
			} else if (LeagueGateWin.Instance) {
				Main.Instance.AddServerTask (LeagueGateWin.Instance.requestData, e);
			}
			break; 
		case 165:
			if (PositionListWin.Instance) {
				Main.Instance.AddServerTask (PositionListWin.Instance.requestData, e);
			}
			break; 
		case 166:
			if (ChangeUserHeadWin.Instance) {
				Main.Instance.AddServerTask (ChangeUserHeadWin.Instance.requestData, e);
			}
			break; 
		case 167:
			if (LeagueGalaxyFameWin.Instance) {
				Main.Instance.AddServerTask (LeagueGalaxyFameWin.Instance.requestData, e);
			}
			break; 
		case 168:
			if (DefensSettingWin.Instance) {
				Main.Instance.AddServerTask (DefensSettingWin.Instance.requestData, e);
			}
			break; 
		case 169:
			if (WorldTaskWin.Instance) {
				Main.Instance.AddServerTask (WorldTaskWin.Instance.requestData, e);
			}
			break; 
		// Group 200 and every unmatched group are handed to Main's own requestData with no window
		// check.
		case 200:
			Main.Instance.AddServerTask (Main.Instance.requestData, e);
			break;
		default:
			Main.Instance.AddServerTask (Main.Instance.requestData, e);
			break;
		}
	}
	/// <summary>
	/// Runs when the socket layer reports a closed connection. It closes the socket, then gives
	/// Main a synthetic message with head 20022 and an empty payload, so the close reaches Main
	/// through the same task path as server messages. It goes to Main directly rather than through
	/// SocketControlCenter.
	/// </summary>
	public static void CloseSocket (SocketVo sVo)
	{
		ServerData _date = new ServerData ();
		_date.HeadData = 20022;
		_date._data = new byte[0];
		sVo.socket.Close ();
		Main.Instance.AddServerTask (Main.Instance.requestData, _date);
	}
	/// <summary>
	/// Sends a message with a body: __vo is serialized by proto_config.AddBuf into a byte list and
	/// sent under head __seq. A missing socket, a disconnected socket, or an exception while
	/// serializing or sending all call IncClass.showWaitConnectWin; after an exception the socket
	/// is also closed.
	/// </summary>
	public static void send (ushort __seq, object __vo)
	{ 
		if (null != Common.socketVo && null != Common.socketVo.socket) {
			if (Common.socketVo.socket.Connected) {
				try {
					List<byte> byteList = new List<byte> ();
					proto_config.AddBuf (__vo, byteList);
					Common.socketVo.SendData (__seq, byteList);
				} catch {
					Debug.Log ("SocketError");
					Common.socketVo.socket.Close ();
					IncClass.showWaitConnectWin ();
				}
			} else {
				Debug.Log ("No Socket");
				IncClass.showWaitConnectWin ();
			}
		} else {
			Debug.Log ("No Socket");
			IncClass.showWaitConnectWin ();
		}
	}
	/// <summary>
	/// Sends a head-only message with no body. Unlike the other overload, on failure it only logs
	/// or closes the socket and never shows the wait-connect window, and an exception while sending
	/// is swallowed without a log line.
	/// </summary>
	public static void send (ushort __seq)
	{ 
		if (null != Common.socketVo && null != Common.socketVo.socket) {
			if (Common.socketVo.socket.Connected) {
				try {
					Common.socketVo.SendData (__seq);
				} catch {
					Common.socketVo.socket.Close ();
				}
			} else {
				Debug.Log ("No Socket");
			}
		} else {
			Debug.Log ("No Socket");
		}
	}

	/// <summary>
	/// Decodes one received message with head seq into an object through proto_config.get_recv_obj,
	/// and returns null when decoding throws or yields nothing. An exception is recorded through
	/// IncClass.recordError with the server id, the head and the raw bytes as JSON. Any null
	/// result, including that case, is then also written to the debug log.
	/// </summary>
	public static object recv (ushort seq, byte[] data)
	{
		int id=0;
		object obj=null;
		try{
			obj=proto_config.get_recv_obj (seq, data, ref id);
		}catch(System.Exception e){
			string s = seq + JsonMapper.ToJson(data);
			IncClass.Instance.recordError("ServerId:"+Common.serverId+"    Head:"+seq+"     Data:"+s);
		}
		if (obj == null) {
			string s = seq + JsonMapper.ToJson(data);
			Debug.Log(s);
		}
		return obj;
	}
}


/// <summary>
/// Holds the response-type names for alias bind and unbind as static strings; the struct has no
/// instance data.
/// </summary>
public struct BindAliasActionType
{
	public static string kGtResponseBindType = "bindAlias";
	public static string kGtResponseUnBindType = "unbindAlias";

}
