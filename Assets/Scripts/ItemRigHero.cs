/*
 * Shows one hero's rig slot in an NGUI list: portrait, rig picture, stars, power, HP bar and
 * status tips. Each initializer copies rig stats from a proto_hero_info or a bare proto_rig_info
 * into the underscore fields. refreshData then draws from those fields and from rigGoodsVo, the
 * catalogue entry that IncClass.getGoodsVo returns for sort 11. Both initData overloads re-run
 * Awake, which finds the widgets again and calls clearData to blank and hide the item, before they
 * show it again. Clicking the rig or the info button opens the ship info window, but only while
 * dataVo is set.
 */
using UnityEngine;

public class ItemRigHero : MonoBehaviour
{
	public int _atk=0;
	public float _nowHp=0;
	public int _maxHp=0;
	public float _hit=0;
	public float _dodge=0;
	public int _power=0;
	private string _heroPic;
	private bool _isKill;
	private bool _isRepair;

	public UIButton heroRig;
	private UISprite rigPic;
	private UISprite heroRigBg;
	private UILabel battlePoint;
	private UISprite heroImg;
	private UIButton shipInfoBt;
	private UISprite heroShipHp;
	private UISprite heroBg;
	private UISprite rigLv;
	private Transform killTip;
	private Transform warTip;
	private Transform noRigTip;
	private Transform repairTip;

	/// <summary>
	/// Null after the rig-only initData, so showInfo ignores clicks and refreshData skips the war,
	/// no-rig and repair tips.
	/// </summary>
	public proto_hero_info dataVo=null;
	/// <summary>
	/// When an initializer finds no rig info, this keeps its previous value, which starts as an
	/// empty Goods.
	/// </summary>
	public Goods rigGoodsVo=new Goods();
	private UISprite star;

	void Awake()
	{
		heroRig=transform.Find("heroRig").GetComponent<UIButton>();
		heroImg=transform.Find("heroImg").GetComponent<UISprite>();
		heroBg=transform.Find("heroBg").GetComponent<UISprite>();
		heroRigBg=transform.Find("heroRigBg").GetComponent<UISprite>();
		shipInfoBt=transform.Find("shipInfoBt").GetComponent<UIButton>();
		heroShipHp=transform.Find("heroShipHp").GetComponent<UISprite>();
		star=transform.Find("star").GetComponent<UISprite>();
		rigLv=transform.Find("rigLv").GetComponent<UISprite>();
		battlePoint=transform.Find("battlePoint").GetComponent<UILabel>();
		killTip=transform.Find("killTip");
		warTip=transform.Find("warTip");
		noRigTip=transform.Find("noRigTip");
		repairTip=transform.Find("repairTip");
		// All four tips start hidden, and each may be absent, so every use of them is
		// null-checked.
		if(killTip!=null)
			killTip.gameObject.SetActive(false);
		if(warTip!=null)
			warTip.gameObject.SetActive(false);
		if(noRigTip!=null)
			noRigTip.gameObject.SetActive(false);
		if(repairTip!=null)
			repairTip.gameObject.SetActive(false);

		clearData();
	}

	void Start()
	{
		UIEventListener.Get(heroRig.gameObject).onClick=showInfo;
		UIEventListener.Get(shipInfoBt.gameObject).onClick=showInfo;
	}

	public void initData(proto_hero_info __dataVo)
	{
		// Finds the widgets again and blanks them through clearData, which also deactivates the
		// object until the next line turns it back on.
		Awake();
		gameObject.SetActive(true);
		dataVo=__dataVo;
		proto_rig_info n=dataVo.user_rig_info;
		// With no rig info, a default proto_rig_info supplies the stats and rigGoodsVo is left as
		// it was.
		if(n==null)
		{
			n=new proto_rig_info ();
		}
		else
		{
			rigGoodsVo=IncClass.getGoodsVo(11,n.rig_id);
		}

		_heroPic=dataVo.hero_pic;
		_dodge=n.dodge;
		_hit=n.hit;
		_nowHp=n.now_hp;
		_maxHp=n.max_hp;
		_atk=n.fire;
		_isKill=n.is_kill;
		_isRepair=n.is_repair;
		_power=n.power;
		refreshData();
	}

	public void initData(proto_rig_info __dataVo)
	{
		Awake();
		gameObject.SetActive(true);
		dataVo=null;
		// Destroys all four tip children and hides the info button, since this overload sets no
		// hero data for them.
		deleteAllState();
		shipInfoBt.gameObject.SetActive(false);
		proto_rig_info n=__dataVo;
		if(n==null)
		{
			n=new proto_rig_info ();
		}
		else
		{
			rigGoodsVo=IncClass.getGoodsVo(11,n.rig_id);
		}
		
		_heroPic=string.Empty;
		_dodge=n.dodge;
		_hit=n.hit;
		_nowHp=n.now_hp;
		_maxHp=n.max_hp;
		_atk=n.fire;
		_isKill=n.is_kill;
		_isRepair=n.is_repair;
		_power=n.power;
		refreshData();
	}

	/// <summary>
	/// Unlike initData, this skips Awake and never sets _heroPic or _power. With no rig info it
	/// also leaves every stat as an earlier call set it.
	/// </summary>
	public void initDataByHeroVo(proto_hero_info __dataVo)
	{
		gameObject.SetActive(true);
		dataVo=__dataVo;
		proto_rig_info n=dataVo.user_rig_info;

		if(n!=null)
		{
			rigGoodsVo=IncClass.getGoodsVo(11,n.rig_id);
			_dodge=n.dodge;
			_hit=n.hit;
			_nowHp=n.now_hp;
			_maxHp=n.max_hp;
			_atk=n.fire;
			_isKill=n.is_kill;
			_isRepair=n.is_repair;
		}

		refreshData();
	}

	public void refreshData()
	{
		gameObject.SetActive(true);
		heroImg.gameObject.SetActive(!string.IsNullOrEmpty(_heroPic));
		heroBg.gameObject.SetActive(!string.IsNullOrEmpty(_heroPic));

		if (!string.IsNullOrEmpty (_heroPic)) 
		{
			heroImg.spriteName=_heroPic;
			// The background sprite name is built from the hero rank, e.g. rank 3 gives HeroBg3.
			heroBg.spriteName="HeroBg"+dataVo.hero_rank;
		}

		heroRig.isEnabled=true;

		if(!string.IsNullOrEmpty(rigGoodsVo._rigPic))
		{
			heroRig.normalSprite=rigGoodsVo._rigPic;
		}
		else
		{
			// Rig_999 is the fallback sprite when the goods entry has no rig picture; clearData
			// sets the same one.
			heroRig.normalSprite="Rig_999";
		}

		if(killTip!=null)
		{
			killTip.gameObject.SetActive(_isKill);
		}

		if(warTip!=null && dataVo!=null)
		{
			// The war tip shows for states 1, 4 and 5. State 1 labels it with the team state, and
			// the others use the text IncClass.Inter returns for 1593.
			warTip.gameObject.SetActive(dataVo.state==1||dataVo.state==4||dataVo.state==5);
			if(dataVo.state==1)
			{
				warTip.transform.Find("stateLab").GetComponent<UILabel>().text=IncClass.getTeamState(dataVo.team_state);
			}
			else
			{
				warTip.transform.Find("stateLab").GetComponent<UILabel>().text=IncClass.Inter(1593);
			}
		}

		if(noRigTip!=null && dataVo!=null)
		{
			// Shown when any of three markers says the hero has no rig: a zero rig id on the hero,
			// no rig info, or a zero rig id in that info.
			noRigTip.gameObject.SetActive(dataVo.user_rig_id==0 || dataVo.user_rig_info==null || dataVo.user_rig_info.rig_id==0);
		}

		if(repairTip!=null && dataVo!=null)
		{
			repairTip.gameObject.SetActive(_isRepair);
		}

		// Rank out of five, e.g. rank 3 fills 0.6 of the star strip.
		star.fillAmount=rigGoodsVo._rank/5f;
		battlePoint.text=_power.ToString();
		rigLv.spriteName="rigLv"+rigGoodsVo._lv;
		// _nowHp is a float, so this is float division: 300 of 600 fills half the bar.
		heroShipHp.fillAmount=_nowHp/_maxHp;
		// A zero-duration tween sets the item's alpha straight to 1.
		TweenAlpha.Begin(gameObject,0,1,0);
	}

	void showInfo(GameObject go)
	{
		if(dataVo!=null)
		{
			SoundAction.PlayUISound("buttonAll");
			IncClass.showShipInfoWin(dataVo);
		}
	}

	/// <summary>
	/// Hides the tips without destroying them, so the next refreshData can show them again.
	/// </summary>
	public void hideState()
	{
		if(killTip!=null)
		{
			killTip.gameObject.SetActive(false);
		}
		
		if(warTip!=null)
		{
			warTip.gameObject.SetActive(false);
		}
		
		if(noRigTip!=null)
		{
			noRigTip.gameObject.SetActive(false);
		}
		
		if(repairTip!=null)
		{
			repairTip.gameObject.SetActive(false);
		}
	}

	public void clearData()
	{
		// Hides the whole item and resets only the widgets that exist, so it works when called
		// from Awake before any data arrives.
		gameObject.SetActive(false);

		if(heroImg!=null)
		{
			heroImg.gameObject.SetActive(false);
		}

		if(heroRig!=null)
		{
			heroRig.normalSprite="Rig_999";
		}

		if(star!=null)
		{
			star.fillAmount=0;
		}

		if(battlePoint!=null)
		{
			battlePoint.text="0";
		}

		if(heroShipHp!=null)
		{
			heroShipHp.fillAmount=0;
		}
	}

	/// <summary>
	/// Switches to the smaller background and hides the HP bar; no other method here shows the bar
	/// again.
	/// </summary>
	public void setNoHp()
	{
		heroRigBg.spriteName="SmallRigInfoBg";
		heroShipHp.gameObject.SetActive(false);
	}

	public void deleteAllState()
	{
		if(killTip!=null)
		{
			Destroy(killTip.gameObject);
		}
		
		if(warTip!=null)
		{
			Destroy(warTip.gameObject);
		}
		
		if(noRigTip!=null)
		{
			Destroy(noRigTip.gameObject);
		}
		
		if(repairTip!=null)
		{
			Destroy(repairTip.gameObject);
		}
	}
}
