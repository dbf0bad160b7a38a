/*
 * Renders one chat message in one of four layouts and acts on its buttons. Awake looks up
 * whichever layout boxes exist under this object and wires only the buttons it finds; initData
 * calls Awake itself if it has not run yet. The caller sets the public fields before initData.
 * initData keeps the box matching _type and destroys the others, formats the text (including a
 * map-location tag and numbered system notices) and records the row height in _height. The click
 * handlers copy the row's ids into shared Common values, or pass them to other windows, before
 * opening a window, a scene or a map position.
 */
using UnityEngine;

public class ItemChatWinChatList : MonoBehaviour
{
	public int _type;							// 类型(0、玩家消息,1、联盟邀请战斗分享,2/3、联盟战场广播)
	public long _userId;					// 玩家userId
	public string _userHeadPic;			// 玩家头像
	public string _time;					// 时间
	public string _title;					// 标题
	public string _info;					// 消息
	public string _name;				// 玩家名字
	public short _lv;						// 玩家等级
	public int _vipLv;						// vip 等级
	public long _missionId;				// 玩家关卡id
	public int _camps;						// 玩家攻打阵营
	public string _targetName;	// 目标玩家名
	public string _leagueName;	// 联盟名称
	public int _sort;						// 系统消息和玩家消息类型：0.玩家普通聊天。1.联盟频道。2.世界频道。
	public long _battleId;
	public string _atkUserName;			// 主动方玩家名
	public string _atkLeagueName;		// 主动方联盟名
	public int _atkLeagueIconId;		// 主动方联盟头像
	public string _defUserName;			// 被动方玩家名
	public string _defLeagueName;		// 被动方联盟名
	public int _defLeagueIconId;		// 被动方联盟头像
	public string _userName;			// 玩家名
	public int _height;					// 聊天框高度
	public int _py;				// 聊天位置
	public bool _isLocationShare;		// 是否是地点消息
	public sbyte _mapAreaId;				// 地图区域
	/// <summary>
	/// Map coordinates parsed from a location tag; lookView scales them in place.
	/// </summary>
	private int _mapX;					// 玩家x坐标
	private int _mapY;					// 玩家y坐标

	private GameObject sysChatBox;
	private UILabel sysChatTxt;
	private UILabel sysChatTime;

	private GameObject userChatBox;
	private UISprite headImg;
	private UILabel userName;
	private UILabel chatTime;
	private UILabel chatTxt;
	private UIButton lookBt;

	private GameObject leagueBattleBox;
	private UILabel battleModel;
	private UILabel restTime;
	private UIButton goBt;
	private UILabel btLab;
	private UILabel battleChatTxt;
	private UISprite battleChatBg;

	private GameObject shareBattleBox;
	private UILabel shareUserName;
	private UISprite myLeagueIcon;
	private UILabel myUserName;
	private UILabel myLeagueName;
	private UILabel enemyLeagueName;
	private UILabel enemyUserName;
	private UISprite enemyLeagueIcon;
	private UIButton lookBattleBt;

	public proto_chat_info dataVo;

	/// <summary>
	/// Set at the end of Awake so initData can tell whether the lookups have been done.
	/// </summary>
	private bool _isInit;

	void Awake()
	{
		// Each box is optional: a missing box leaves its widget fields null, and the handler
		// wiring below checks each button for that.
		if (transform.Find("sysChatBox")) {
			sysChatBox = transform.Find("sysChatBox").gameObject;
			sysChatTime = sysChatBox.transform.Find("chatTime").GetComponent<UILabel>();
			sysChatTxt = sysChatBox.transform.Find("chatTxt").GetComponent<UILabel>();
		}
		
		if (transform.Find("shareBattleBox")) {
			shareBattleBox = transform.Find("shareBattleBox").gameObject;
			shareUserName = shareBattleBox.transform.Find("shareUserName").GetComponent<UILabel>();
			myLeagueIcon = shareBattleBox.transform.Find("myLeagueIcon").GetComponent<UISprite>();
			myUserName = shareBattleBox.transform.Find("myUserName").GetComponent<UILabel>();
			myLeagueName = shareBattleBox.transform.Find("myLeagueName").GetComponent<UILabel>();
			enemyLeagueIcon = shareBattleBox.transform.Find("enemyLeagueIcon").GetComponent<UISprite>();
			enemyLeagueName = shareBattleBox.transform.Find("enemyLeagueName").GetComponent<UILabel>();
			enemyUserName = shareBattleBox.transform.Find("enemyUserName").GetComponent<UILabel>();
			lookBattleBt = shareBattleBox.transform.Find("lookBattleBt").GetComponent<UIButton>();
		}
		
		if (transform.Find("userChatBox")) {
			userChatBox = transform.Find("userChatBox").gameObject;
			userName = userChatBox.transform.Find("userName").GetComponent<UILabel>();
			headImg = userChatBox.transform.Find("headImg").GetComponent<UISprite>();
			chatTime = userChatBox.transform.Find("chatTime").GetComponent<UILabel>();
			chatTxt = userChatBox.transform.Find("chatTxt").GetComponent<UILabel>();
			lookBt = userChatBox.transform.Find("lookBt").GetComponent<UIButton>();
		}
		
		if (transform.Find("leagueBattleBox")) {
			leagueBattleBox = transform.Find("leagueBattleBox").gameObject;
			battleModel = leagueBattleBox.transform.Find("battleModel").GetComponent<UILabel>();
			restTime = leagueBattleBox.transform.Find("restTime").GetComponent<UILabel>();
			goBt = leagueBattleBox.transform.Find("goBt").GetComponent<UIButton>();
			btLab = goBt.transform.Find("btLab").GetComponent<UILabel>();
			battleChatTxt = leagueBattleBox.transform.Find("chatTxt").GetComponent<UILabel>();
			battleChatBg = leagueBattleBox.transform.Find("boxBg").GetComponent<UISprite>();
		}
		
		if (headImg) {
			UIEventListener.Get (headImg.gameObject).onClick = openHeadFunctionWin;
		}
		
		if (lookBattleBt) {
			UIEventListener.Get (lookBattleBt.gameObject).onClick = lookBattle;
		}
		if (lookBt) {
			UIEventListener.Get (lookBt.gameObject).onClick = lookView;
		}
		
		if (goBt) {
			UIEventListener.Get (goBt.gameObject).onClick = goBattle;
		}

		_isInit = true;
	}

	public void initData(proto_chat_info __dataVo)
	{
		// Lets initData run before Unity has called Awake, for example on an object that has not
		// been activated yet.
		if (!_isInit) {
			Awake ();
		}
		
		dataVo = __dataVo;
		if (_type == 0) {
			// 玩家聊天
			if (leagueBattleBox) {
				// Boxes for other types are destroyed, not hidden, so each item serves a single
				// _type; the destroyed boxes are gone for any later initData call.
				Destroy (leagueBattleBox.gameObject);
			}
			if (shareBattleBox) {
				Destroy (shareBattleBox.gameObject);
			}
			if (sysChatBox) {
				Destroy (sysChatBox.gameObject);
			}
			userChatBox.gameObject.SetActive (true);
			
			// 处理地图显示格式
			_mapX = 0;
			// Parsing state is reset so a message without a valid tag never keeps coordinates from
			// an earlier call.
			_mapY = 0;
			_isLocationShare = false;
			if (_info.Contains ("<ls>") && _info.Contains ("<le>")) {
				int start = _info.IndexOf ("<ls>");
				int end = _info.IndexOf ("<le>");
				int rLenth = end - start;
				string result = string.Empty;
				if (start > -1 && end > -1) {
					// The slice skips one character after "<ls>" and one before "<le>". For
					// "<ls>(3,160,180)<le>", start is 0, end is 15 and the result is "3,160,180",
					// giving area 3 at 160,180.
					result = _info.Substring (start + 5, rLenth - 6);
					string[] resultArr = result.Split(',');
					// Only an area,x,y triple counts; a conversion error is swallowed and leaves
					// _isLocationShare false.
					if (resultArr.Length == 3) {
						try {
							_mapAreaId = System.Convert.ToSByte (resultArr [0]);
							_mapX = System.Convert.ToInt32 (resultArr [1]);
							_mapY = System.Convert.ToInt32 (resultArr [2]);
							
							_isLocationShare = true; // 属于地点分享消息
						} catch {
						}
					}
				}
			}
			
			// 处理显示
			if (_isLocationShare) {
				string upStr = string.Empty;
				try {
					int start = _info.IndexOf ("<ls>");
					int end = _info.IndexOf ("<le>");
					int rLenth = end - start;
					// Removal stops before "<le>", so that tag and any trailing text remain.
					// "hi<ls>(3,160,180)<le>" becomes "hi<le>", and after the appended name and
					// the Replace calls below it reads "hi" followed by the coloured area name and
					// (160,180).
					upStr = _info.Remove (start, rLenth);
				} catch {
				}
				
				// 转成地图名称(160,180)的格式
				map_area_config mac = map_area_config.GetObj (_mapAreaId);
				_info = upStr + "[FFD33C]"+mac.Name+"-(" +_mapX + "," + _mapY + ")[-]";

				// The label is narrowed to 284 whenever lookBt is shown and widened to 403 when it
				// is hidden.
				chatTxt.width = 284;
				lookBt.gameObject.SetActive (true);
			} else {
				lookBt.gameObject.SetActive (false);
				chatTxt.width = 403;
			}
			// Stray tags are removed in both cases, so a message with a single tag or a malformed
			// triple still shows without them.
			_info = _info.Replace ("<ls>", string.Empty);
			_info = _info.Replace ("<le>", string.Empty);
			
			if (!string.IsNullOrEmpty (_userHeadPic)) {
				headImg.spriteName = _userHeadPic;
			} else {
				headImg.spriteName = "1000";
			}
			// Sorts 0 and 2 show the name in the same blue and sort 1 in green; any other sort
			// leaves these labels unset. The _height set here is overwritten at the end of
			// initData.
			if (_sort == 0) {
				userName.text = "[70D5FF]" + _name + "[-]";
				chatTime.text = _time;
				chatTxt.text = _info;
				_height = chatTxt.height;
			} else if (_sort == 1) {
				userName.text = "[00FF6C]" + _name + "[-]";
				chatTime.text = _time;
				chatTxt.text = _info;
				_height = chatTxt.height;
			} else if (_sort == 2) {
				userName.text = "[70D5FF]" + _name + "[-]";
				chatTime.text = _time;
				chatTxt.text = _info;
				_height = chatTxt.height;
			}
		} else if (_type == 1) {
			// 派系邀请战斗
			if (userChatBox) {
				Destroy (userChatBox.gameObject);
			}
			if (leagueBattleBox) {
				Destroy (leagueBattleBox.gameObject);
			}
			if (sysChatBox) {
				Destroy (sysChatBox.gameObject);
			}
			shareBattleBox.gameObject.SetActive (true);
			
			// Inter(534) supplies a format string whose first placeholder receives the sharing
			// player's name.
			shareUserName.text = string.Format(IncClass.Inter(534), _name);
			// The attacking side fills the "my" widgets and the defending side the "enemy"
			// widgets, each icon named "league" plus its id.
			myLeagueIcon.spriteName = "league" + _atkLeagueIconId;
			
			myUserName.text = _atkUserName;
			myLeagueName.text = _atkLeagueName;
			enemyLeagueIcon.spriteName = "league" + _defLeagueIconId;
			enemyLeagueName.text = _defLeagueName;
			enemyUserName.text = _defUserName;
		} else if (_type == 2 || _type == 3) {
			// 派系战场广播
			if (userChatBox) {
				Destroy (userChatBox.gameObject);
			}
			if (shareBattleBox) {
				Destroy (shareBattleBox.gameObject);
			}
			if (sysChatBox) {
				Destroy (sysChatBox.gameObject);
			}
			leagueBattleBox.gameObject.SetActive (true);
			
			battleModel.text = _title;
			restTime.text = _time;
			battleChatTxt.text = _info;
			// Camp 2 gets the second background and the help button sprite; every other camp value
			// gets the first background and the enter sprite.
			if (_camps == 2) { // 防守方
				battleChatBg.spriteName = "ListBg2";
				goBt.normalSprite = "HelpBt";
			} else {
				battleChatBg.spriteName = "ListBg1";
				goBt.normalSprite = "EnterBt";
			}
		}

		// Notice messages replace the text with a configured template whatever _type was.
		if (dataVo.notice_id > 0) { // 系统消息
			notice_config _noticeVo = notice_config.GetList(false).Find (n=>n.Id==dataVo.notice_id);
			if (_noticeVo != null) {
				userName.text = IncClass.Inter(670);
				// The raw template is assigned first, so if Format throws (for example, with fewer
				// parameters than placeholders), the unformatted template is shown and the
				// location handling below is skipped.
				_info = _noticeVo.Info;
				try {
					_info = string.Format (_noticeVo.Info, dataVo.parameter_list.ToArray ());
					
					// 处理地图显示格式
					_mapX = 0;
					_mapY = 0;
					_isLocationShare = false;
					// Same location parsing and display as for player messages, applied to the
					// formatted notice text.
					if (_info.Contains ("<ls>") && _info.Contains ("<le>")) {
						int start = _info.IndexOf ("<ls>");
						int end = _info.IndexOf ("<le>");
						int rLenth = end - start;
						string result = string.Empty;
						if (start > -1 && end > -1) {
							result = _info.Substring (start + 5, rLenth - 6);
							string[] resultArr = result.Split(',');
							if (resultArr.Length == 3) {
								try {
									_mapAreaId = System.Convert.ToSByte (resultArr [0]);
									_mapX = System.Convert.ToInt32 (resultArr [1]);
									_mapY = System.Convert.ToInt32 (resultArr [2]);
									
									_isLocationShare = true; // 属于地点分享消息
								} catch {
								}
							}
						}
					}
					
					// 处理显示
					if (_isLocationShare) {
						string upStr = string.Empty;
						try {
							int start = _info.IndexOf ("<ls>");
							int end = _info.IndexOf ("<le>");
							int rLenth = end - start;
							upStr = _info.Remove (start, rLenth);
						} catch {
						}
						
						// 转成地图名称(160,180)的格式
						map_area_config mac = map_area_config.GetObj (_mapAreaId);
						_info = upStr + "[FFD33C]"+mac.Name+"-(" +_mapX + "," + _mapY + ")[-]";
						chatTxt.width = 284;
						lookBt.gameObject.SetActive (true);
					} else {
						lookBt.gameObject.SetActive (false);
						chatTxt.width = 403;
					}
					_info = _info.Replace ("<ls>", string.Empty);
					_info = _info.Replace ("<le>", string.Empty);
				} catch {
				}
				// Only set when the notice id is found; an unknown id leaves the text from the
				// type branch.
				chatTxt.text = _info;
			}
		}
		if (_type == 0) {
			// Player rows grow with the wrapped text: a label 40 high gives 106. The other layouts
			// use a fixed 130, and any other _type keeps the previous _height.
			_height = chatTxt.height + 66;
		} else if (_type == 1) {
			_height = 130;
		} else if (_type == 2 || _type == 3) {
			_height = 130;
		}
	}

	// 前往战斗
	private void goBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		// For one's own broadcast, only a tip (text 417) is shown and no battle starts.
		if (_userId == Common.userId) {
			IncClass.tipWin(IncClass.Inter(417));
			return;
		}
		
		Common.battleTUserName = _targetName;
		Common.missionId = _missionId;
		Common.battleType = 3; // 征服
		
		Common.battleCamps = _camps;
		// _mapAreaId is set only by location-tag parsing in initData.
		Common.battleAreaId = _mapAreaId; // 区域ID
		
		Main.Instance.OpenWindow("WarWin");
		ChatWin.Instance.closeWin ();
	}

	// 查看玩家军衔
	private void lookUserRigInfo(GameObject go, bool s)
	{
		// Acts on press-down only; the release call (s false) is ignored.
		if (!s) {
			return;
		}
		
		SoundAction.PlayUISound("buttonAll");
	}

	// 查看战斗
	private void lookBattle(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		
		Common.battleId = _battleId;
		Common.openBattleType = 2; // 查看战报
		Main.Instance.openScene("Battle");
	}

	// 查看视野
	private void lookView(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (Battle.Instance && Battle.Instance.isActiveAndEnabled) {
			IncClass.tipTextWin(1646); // 如果已经在战斗场景中，不执行
			return;
		}
		
		// The fields themselves are scaled: 160,180 become 32000,36000 before the move call.
		_mapX *= 200;
		_mapY *= 200;
		IncClass.gotoMoveToMap (_mapAreaId, _mapX, _mapY);
		
		ChatWin.Instance.closeWin ();
		IncClass.closeAllWin ();
	}

	// 播放语音
	private void playVoice(GameObject go)
	{
	}

	// 打开头像功能
	private void openHeadFunctionWin(GameObject go)
	{
		// Clicking one's own head does nothing, not even the sound.
		if (_userId == Common.userId) {
			return;
		}
		
		SoundAction.PlayUISound("buttonAll");
		Main.Instance.OpenWindow ("HeadFunctionWin");
		// HeadFunctionWin is opened before its Instance receives the player's id, name, league and
		// picture.
		HeadFunctionWin.Instance.initData (_userId, _name, _leagueName, _userHeadPic);
	}
}
