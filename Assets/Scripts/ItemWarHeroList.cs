/*
 * Drives one ship entry on the fleet screen, used both as an entry in the ship list and as one of
 * the five battle slots WarWin.Instance holds as hero1 to hero5, which are ItemWarHeroList too.
 * Clicking a list entry picks the first slot whose _id is 0 and tweens a temporary copy there;
 * onFlyOver then copies the stats into the slot and links it back through _fromHero. Clicking a
 * filled slot (_isReady) tweens a copy back to _fromHero, and onCancelFlyOver empties the slot.
 * The public fields must be set before initData, which reads them to draw the entry and start the
 * repair timer.
 */
using UnityEngine;

/// <summary>
/// 舰队英雄列表.
/// </summary>
public class ItemWarHeroList : MonoBehaviour
{
	// 赋值
	public long _id;
	public string _heroName;
	/// <summary>
	/// Zero means no ship is fitted: initData then shows the "Rig_999" sprite and the no-rig tip,
	/// and a click offers to open the hero window instead.
	/// </summary>
	public long _userRigId;
	public int _heroLv;
	public int _heroRank;
	public int _rank;
	public int _rigLv;
	public int _atk;
	public string _heroPicStr;
	/// <summary>
	/// Compared with HeroState values; any non-zero value makes a list entry ignore clicks, and
	/// Out, Acorss or AcorssBase show the war tip.
	/// </summary>
	public int _state;
	public float _nowHp;

	/// <summary>
	/// 战舰最大血量.
	/// </summary>
	public int _maxHp;

	// 命中率
	public float _hit;
	// 闪避
	public float _dodge;
	// 射程
	public int _range;
	// 速度
	public float _speed;
	// 战舰型号
	public int _rigTypeId;
	// 特殊战法属性
	public string _specialName1;
	public float _specialNum1;
	public float _specialNumNext1;
	public string _specialName2;
	public float _specialNum2;
	public float _specialNumNext2;
	public string _specialName3;
	public float _specialNum3;
	public float _specialNumNext3;
	// 舰队数量
	public int _armyNum;
	public int _armyHp;
	public int _armyAtk;
	// 是否已击杀
	public bool _isKill = false;
	// 是否已参与战斗.
	public bool _isReady = false;
	// 是否在维修中.
	public bool _isRepair = false;
	// 维修中的舰队需要花费的材料数量.
	public int _needRepairItemNum;
	// 维修速度.
	float _repairSpeed;
	// 维修该舰队需要的时间.
	public int _repairRigNeedTime;
	// 维修该舰队剩余时间.
	public int _repairRigLastTime;
	public int _firePower;

	/// <summary>
	/// Set only on the temporary copies that are tweening, so clicks on them are ignored.
	/// </summary>
	bool _isFly = false;
	public UIButton heroRig;
	// 舰队图片.
	UISprite rigPic;
	/// <summary>
	/// 舰队血量.
	/// </summary>
	UISprite hpPro;
	/// <summary>
	/// 战斗力.
	/// </summary>
	UILabel battlePoint;
	UISprite heroImg;
	UIButton shipInfoBt;
	UISprite heroShipHp;
	UISprite heroBg;
	UISprite repairTip;
	UISprite warTip;
	UISprite noRigTip;
	UISprite killTip;
	UISprite star;
	UISprite rigLv;
	/// <summary>
	/// On a slot, the list entry whose ship filled it; that entry's button is re-enabled when the
	/// slot is emptied.
	/// </summary>
	public ItemWarHeroList _fromHero;
	/// <summary>
	/// On a list entry, the slot chosen by the last click; onFlyOver writes into it.
	/// </summary>
	public ItemWarHeroList _targetHero;
	public proto_hero_info dataVo;
	public Goods rigGoodsVo;

	void Awake()
	{
		heroImg = transform.Find("heroImg").GetComponent<UISprite>();
		heroRig = transform.Find("heroRig").GetComponent<UIButton>();
		heroBg = transform.Find("heroBg").GetComponent<UISprite>();
		shipInfoBt = transform.Find("shipInfoBt").GetComponent<UIButton>();
		heroShipHp = transform.Find("heroShipHp").GetComponent<UISprite>();
		repairTip = transform.Find("repairTip").GetComponent<UISprite>();
		warTip = transform.Find("warTip").GetComponent<UISprite>();
		noRigTip = transform.Find("noRigTip").GetComponent<UISprite>();
		killTip = transform.Find("killTip").GetComponent<UISprite>();
		star = transform.Find("star").GetComponent<UISprite>();
		battlePoint = transform.Find("battlePoint").GetComponent<UILabel>();
		rigLv = transform.Find("rigLv").GetComponent<UISprite>();
	}

	void Start()
	{
		UIEventListener.Get(heroRig.gameObject).onClick = onClickHero;
		UIEventListener.Get(shipInfoBt.gameObject).onClick = showInfo;
	}

	public void initData(proto_hero_info __dataVo)
	{
		dataVo = __dataVo;
		// An empty rig record lets the rig_id, rig_lv and power reads below go ahead for a hero
		// without a ship.
		if (dataVo != null && dataVo.user_rig_info == null)
		{
			dataVo.user_rig_info = new proto_rig_info();
		}
		rigGoodsVo = IncClass.getGoodsVo(11, dataVo.user_rig_info.rig_id);
		heroImg.spriteName = dataVo.hero_pic;
		heroBg.spriteName = "HeroBg" + dataVo.hero_rank;
		rigLv.spriteName = "rigLv" + dataVo.user_rig_info.rig_lv;
		shipInfoBt.gameObject.SetActive(dataVo.user_rig_id > 0);
		heroRig.isEnabled = true;
		// Uses the _userRigId field set by the caller rather than dataVo.user_rig_id, so the field
		// must be filled before this call.
		if (_userRigId == 0) {
			heroRig.normalSprite = "Rig_999";
		} else {
			heroRig.normalSprite = rigGoodsVo._rigPic;
		}

		// The star sprite fills in fifths, e.g. _rank 3 gives 0.6.
		star.fillAmount = _rank / 5f;
		_firePower = dataVo.user_rig_info == null ? 0 : dataVo.user_rig_info.power;
		battlePoint.text = _firePower.ToString();
		// HP regained per second over the whole repair, e.g. max 1000, now 400, need 60 gives 10.
		_repairSpeed = (float)(_maxHp - _nowHp) / _repairRigNeedTime;
		if (_isRepair && _repairSpeed > 0) {
			// Adds what was already repaired: with 45 of 60 seconds left, 15 × 10 raises 400 to
			// 550.
			_nowHp = _nowHp + (_repairRigNeedTime - _repairRigLastTime) * _repairSpeed;
		}
		heroShipHp.fillAmount = _nowHp / _maxHp;
		
		gameObject.SetActive(true);
		// Restores full alpha at once, because clearData and a returning slot fade the object to
		// 0.
		TweenAlpha.Begin(gameObject, 0, 1f);
		warTip.gameObject.SetActive(_state == HeroState.Out || _state == HeroState.Acorss || _state == HeroState.AcorssBase);
		// The label follows dataVo.state, while the tip's visibility above follows the _state
		// field.
		if (dataVo.state == HeroState.Out) {
			warTip.transform.Find("stateLab").GetComponent<UILabel>().text = IncClass.getTeamState(dataVo.team_state);
		} else {
			warTip.transform.Find("stateLab").GetComponent<UILabel>().text = IncClass.Inter(1593);
		}
		noRigTip.gameObject.SetActive(_userRigId == 0);
		killTip.gameObject.SetActive(_isKill);
		repairTip.gameObject.SetActive(_isRepair);

		if (_isRepair) {
			// Cancelling first keeps repeated initData calls from stacking several one-second
			// timers.
			CancelInvoke("repairTimer");
			InvokeRepeating("repairTimer", 0, 1);
		}
	}

	/// <summary>
	/// Runs once a second while repairing, adding one second's worth of HP; once HP reaches the
	/// maximum it clears the repair state and stops itself.
	/// </summary>
	void repairTimer()
	{
		if (_nowHp < _maxHp) {
			_repairRigLastTime -= 1;
			_nowHp += _repairSpeed;
			heroShipHp.fillAmount = _nowHp / _maxHp;
		} else {
			_isRepair = false;
			repairTip.gameObject.SetActive(false);
			CancelInvoke("repairTimer");
		}
	}

	void showInfo(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		IncClass.showShipInfoWin(dataVo);
	}

	/// <summary>
	/// Callback handed to showFinishRepair; sends message 10612 to finish repairing this ship
	/// without paying money.
	/// </summary>
	void sendFinishRepair(object obj)
	{
		send_team_over_repair_rig s = new send_team_over_repair_rig();
		s.user_rig_id = _userRigId;
		s.is_money = false;
		Net.send(10612, s);
	}

	/// <summary>
	/// Fills HP and clears _isRepair before re-running the click, so onClickHero skips the repair
	/// branch and moves the ship to a slot.
	/// </summary>
	public void finishRepair()
	{
		_nowHp = _maxHp;
		heroShipHp.fillAmount = 1;
		repairTip.gameObject.SetActive(false);
		_isRepair = false;
		onClickHero(gameObject);
	}

	public void onClickHero(GameObject go = null)
	{
		if (_isFly) {
			return;
		}

		if (_userRigId == 0) {
			IncClass.confirmWin(IncClass.Inter(614), IncClass.openHeroWin, _id);
			return;
		}

		//不是加入到主动作战队列中的才判断这些
		if(!_isReady) {
			// Any non-zero state blocks a list entry silently.
			if (_state != 0) {
				return;
			} else if(_isKill) {
				IncClass.tipTextWin(518);
				return;
			} //战舰正在维修中.
			else if (_isRepair) {
				// Under the user's free repair time the finish costs nothing, so the item count is
				// zeroed before the dialog opens.
				if (_repairRigLastTime < Common.userVo.free_repair_time) {
					_needRepairItemNum = 0;
					IncClass.tipTextWin(1590);
				}
				IncClass.showFinishRepair(_needRepairItemNum, sendFinishRepair);
				return;
			}

			// Slots are filled in order; the first one whose _id is 0 is taken.
			if(WarWin.Instance.hero1._id == 0) {
				_targetHero = WarWin.Instance.hero1;
			} else if(WarWin.Instance.hero2._id == 0)	{
				_targetHero = WarWin.Instance.hero2;
			}
			else if(WarWin.Instance.hero3._id == 0) {	
				_targetHero = WarWin.Instance.hero3;
			} else if(WarWin.Instance.hero4._id == 0)	{
				_targetHero = WarWin.Instance.hero4;
			} else if(WarWin.Instance.hero5._id == 0) {
				_targetHero = WarWin.Instance.hero5;
			} else {
				//5个位置上都已经装上战舰了
				return;
			}

			// Runs after the free-slot search, so when all five slots are full the button stays
			// enabled even if this ship is already placed.
			if (WarWin.Instance.hero1._id == _id){
				heroRig.isEnabled = false;
				return;
			}
			else if (WarWin.Instance.hero2._id == _id){
				heroRig.isEnabled = false;
				return;
			}
			else if (WarWin.Instance.hero3._id == _id){
				heroRig.isEnabled = false;
				return;
			}
			else if (WarWin.Instance.hero4._id == _id){
				heroRig.isEnabled = false;
				return;
			}
			else if (WarWin.Instance.hero5._id == _id){
				heroRig.isEnabled = false;
				return;
			}
		}
		// The flying copy is a fresh ItemWarHeroList under flyBox, filled from this entry and
		// drawn through initData.
		GameObject gameO = LoadRes.loadRes("ItemRigHero");
		ItemWarHeroList flyItem = NGUITools.AddChild(WarWin.Instance.flyBox.gameObject, gameO).AddComponent<ItemWarHeroList>();
		flyItem._rigLv = _rigLv;
		flyItem._heroPicStr = _heroPicStr;
		flyItem._nowHp = _nowHp;
		flyItem._maxHp = _maxHp;
		flyItem._heroRank = _heroRank;
		flyItem._userRigId = _userRigId;
		flyItem._rigTypeId = _rigTypeId;
		flyItem._heroLv = _heroLv;
		flyItem._heroName = _heroName;
		flyItem._heroPicStr = _heroPicStr;
		flyItem._rank = _rank;
		//通过改变_state来改变头像下方显示的状态。
		flyItem._state = _state;
		flyItem._isKill = _isKill;
		flyItem._isRepair = _isRepair;
		flyItem._repairSpeed = _repairSpeed;
		flyItem._repairRigNeedTime = _repairRigNeedTime;
		flyItem._repairRigLastTime = _repairRigLastTime;
		flyItem.initData(dataVo);

		// A filled slot was clicked, so its ship is sent back to the list entry it came from.
		if(_isReady) {
			flyItem.transform.position = transform.position;
			flyItem._isFly = true;
			iTween.MoveTo(flyItem.gameObject, iTween.Hash("x", _fromHero.transform.position.x, "y", _fromHero.transform.position.y, "time", .5f, "onComplete", "onCancelFlyOver", "onCompleteTarget", gameObject, "onCompleteParams", flyItem));
			TweenAlpha.Begin(gameObject, 0.3f, 0);
			heroRig.isEnabled = false;
			_firePower = 0;
		} else {
			heroRig.isEnabled = false;
			// Claims the slot before the 0.5 s tween ends, so a second click in that time sees a
			// non-zero _id and picks the next slot or hits the duplicate check.
			_targetHero.dataVo = dataVo;
			_targetHero._id = _id;
			_targetHero._firePower = _firePower;
			flyItem.transform.position = transform.position;
			flyItem._isFly = true;
			iTween.MoveTo(flyItem.gameObject, iTween.Hash("x", _targetHero.transform.position.x, "y", _targetHero.transform.position.y, "time", .5f, "onComplete", "onFlyOver", "onCompleteTarget", gameObject, "onCompleteParams", flyItem));
		}
	}
		
	/// <summary>
	/// Tween callback on the list entry: it copies every stat into the slot, links the slot back
	/// through _fromHero, redraws it, drops the flying copy and asks WarWin to recompute battle
	/// resources.
	/// </summary>
	public void onFlyOver(ItemWarHeroList __flyItem)
	{
		try {
			_targetHero._rigLv = _rigLv;
			_targetHero._heroPicStr = _heroPicStr;
			_targetHero._nowHp = _nowHp;
			_targetHero._maxHp = _maxHp;
			_targetHero._state = _state;
			_targetHero._isRepair = _isRepair;
			_targetHero._repairSpeed = _repairSpeed;
			_targetHero._repairRigNeedTime = _repairRigNeedTime;
			_targetHero._repairRigLastTime = _repairRigLastTime;
			_targetHero._isKill = _isKill;
			_targetHero._heroRank = _heroRank;

			_targetHero._userRigId = _userRigId;
			_targetHero._rigTypeId = _rigTypeId;
			_targetHero._heroLv = _heroLv;
			_targetHero._heroName = _heroName;
			_targetHero._heroPicStr = _heroPicStr;
			_targetHero._rank = _rank;
			_targetHero._range = _range;

			_targetHero._atk = _atk;
			_targetHero._hit = _hit;
			_targetHero._dodge = _dodge;
			_targetHero._speed = _speed;

			_targetHero._specialName1 = _specialName1;
			_targetHero._specialNum1 = _specialNum1;
			_targetHero._specialNumNext1 = _specialNumNext1;

			_targetHero._specialName2 = _specialName2;
			_targetHero._specialNum2 = _specialNum2;
			_targetHero._specialNumNext2 = _specialNumNext2;

			_targetHero._specialName3 = _specialName3;
			_targetHero._specialNum3 = _specialNum3;
			_targetHero._specialNumNext3 = _specialNumNext3;
			_targetHero._armyNum = _armyNum;
			_targetHero._armyHp = _armyHp;
			_targetHero._armyAtk = _armyAtk;
			_targetHero._fromHero = this;

			// initData turns the slot back on.
			_targetHero.gameObject.SetActive(false);
			_targetHero.initData(dataVo);
			if (__flyItem) {
				Destroy(__flyItem.gameObject);
			}
			if (WarWin.Instance) {
				WarWin.Instance.sendNeedBattleRes();
			}
		} catch (System.Exception ex) {
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, "ItemWarHeroList - onFlyOver");
		}
	}

	/// <summary>
	/// Tween callback on the slot that was clicked: it empties it, re-enables the source entry and
	/// refreshes WarWin's battle resources.
	/// </summary>
	void onCancelFlyOver(ItemWarHeroList __flyItem)
	{
		try {
			_id = 0;
			_firePower = 0;
			dataVo = null;
			_fromHero.heroRig.isEnabled = true;
			Destroy(__flyItem.gameObject);
			if (WarWin.Instance) {
				WarWin.Instance.sendNeedBattleRes();
			}
		} catch (System.Exception ex) {
			Debug.Log(ex.StackTrace);
			BuglyAgent.ReportException(ex, "ItemWarHeroList - onCancelFlyOver");
		}
	}

	/// <summary>
	/// Fades the slot out and marks it empty with _id 0 so the next click can fill it.
	/// </summary>
	public void clearData()
	{
		TweenAlpha.Begin(gameObject, 0.3f, 0);
		heroRig.isEnabled = false;
		_id = 0;
		dataVo = null;
		_firePower = 0;
		if(_fromHero != null) {
			_fromHero.heroRig.isEnabled = true;
		}
	}
}
