/*
 * Holds one rig's upgrade data in public fields, which the owner sets before Start, and marks
 * whether the rig can rank up or strengthen an equipment. Start loads the large rig image from
 * Resources, sets the name and calls initData. initData checks materials, equipment levels, game
 * money and the rank cap to decide on ranking up. It then looks for any single equipment that can
 * be strengthened. At most one of the two hint points is lit, and the rank point takes priority.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemRigStrengthenList : MonoBehaviour
{
	public long _id=0;
	public int _rank=0;
	public int _rigLv=0;
	public int _rigTypeId=0;
	public string _rigInfo;
	public string _rigName;
	public string _rigBigPic;
	
	public string _specialName1;
	public float _specialNum1=0;
	public float _specialNumNext1=0;
	public string _specialName2;
	public float _specialNum2=0;
	public float _specialNumNext2=0;
	public string _specialName3;
	public float _specialNum3=0;
	public float _specialNumNext3=0;
	public int _atk=0;
	public int _atkNext=0;
	public float _speed=0;
	public float _speedNext=0;
	public float _hit=0;
	public float _hitNext=0;
	public float _dodge=0;
	public float _dodgeNext=0;
	public int _range=0;
	public int _rangeNext=0;
	public int _nowHp=0;
	public int _maxHp=0;
	public int _maxHpNext=0;
	public int _maxArmyHp=0;
	public int _upGameMoney=0;
	public int _makeMetal=0;
	public int _makeParticle=0;
	public int _armyNum=0;
	public int _armyNumNext=0;
	public int _armyHp=0;
	public float _armyAtk=0;
	public List<proto_goods_info> _getGoodsList;
	public string _heroPic;
	public int _heroRank=0;
	public List<proto_drop_goods_info> _matList;
	public List<proto_goods_info> _equipList;
	public List<proto_goods_info> _equipListNext;
	public proto_rig_info dataVo=null;
	public bool _isAllowStrengthen=true;
	public bool _isAllowUp=true;
	public bool _isAllEquipUp=true;
	public bool _isUpMatAllow=false;
	
	private UITexture rigBigImg;
	private UILabel rigName;
	private UISprite heroImg;
	private UISprite heroBg;
	private UISprite star;
	private UISprite strengthenPoint;
	private UISprite rankPoint;
	private UILabel battlePoint;
	private UISprite rigLv;

	void Awake()
	{
		rigBigImg=transform.Find("rigBigImg").GetComponent<UITexture>();
		rigName=transform.Find("rigName").GetComponent<UILabel>();
		heroImg=transform.Find("heroImg").GetComponent<UISprite>();
		heroBg=heroImg.transform.Find("heroBg").GetComponent<UISprite>();
		star=transform.Find("star").GetComponent<UISprite>();
		strengthenPoint=transform.Find("strengthenPoint").GetComponent<UISprite>();
		rankPoint=transform.Find("rankPoint").GetComponent<UISprite>();
		battlePoint=transform.Find("battlePoint").GetComponent<UILabel>();
		rigLv=transform.Find("rigLv").GetComponent<UISprite>();
		strengthenPoint.gameObject.SetActive(false);
		rankPoint.gameObject.SetActive(false);
	}

	void Start()
	{
		Texture2D rigBigPictr=Resources.Load(_rigBigPic) as Texture2D;
		rigBigImg.mainTexture=rigBigPictr;
		rigName.text=_rigName;
		initData();
	}

	public void initData()
	{
		// Only string.Empty is tested here, so a null _heroPic goes to the else branch.
		if(_heroPic==string.Empty)
		{
			heroImg.gameObject.SetActive(false);
		}
		else
		{
			heroImg.gameObject.SetActive(true);
			heroImg.spriteName=_heroPic;
			heroBg.spriteName="HeroBg"+_heroRank;
		}
		
		rigLv.spriteName="rigLv"+_rigLv;
		// dataVo, _matList and _equipList must all be set before this runs.
		battlePoint.text=dataVo.power.ToString();
		star.fillAmount=_rank/5f;
		
		_isAllowUp=true;
		_isAllEquipUp=true;
		_isUpMatAllow=false;

		// The loop stops at the first material that falls short. _isUpMatAllow therefore reflects
		// only the last material checked, and it stays false when the list is empty.
		for(int i=0;i<_matList.Count;i++)
		{
			proto_drop_goods_info n=_matList[i];
			int matNum=n.num;
			Goods mat=IncClass.getGoodsVo((sbyte)n.goods_sort_id,n.goods_id);
			string matName=mat._name;
			string matPic=mat._icon;
			int nowMatNum=mat._nowNum;

			_isUpMatAllow=nowMatNum>=matNum;

			if(matNum>nowMatNum)
			{
				_isAllowUp=false;
				break;
			}
		}

		for(int i=0;i<_equipList.Count;i++)
		{
			proto_goods_info n=_equipList[i];
			int skillId=n.skill_id;
			// Equipment level relative to the current rank, at ten levels per rank: rank 2 with
			// level 15 gives 5.
			int equipLv=n.lv-(_rank-1)*10;
			int rRank=n.rig_rank;

			// Any skill-less equipment below 10 relative levels whose rig rank is within reach
			// blocks ranking up.
			if(skillId==0 && equipLv<10 && rRank<=_rank)
			{
				_isAllowUp=false;
				_isAllEquipUp=false;
				break;
			}
		}

		if(_upGameMoney>Common.userVo.game_money)
		{
			_isAllowUp=false;
		}

		if(_rank==5)
		{
			_isAllowUp=false;
		}

		_isAllowStrengthen=true;

		// Each equipment is judged afresh, and the loop stops at the first one that passes. So
		// _isAllowStrengthen ends true if any one can be strengthened, and also when the list is
		// empty.
		for(int i=0;i<_equipList.Count;i++)
		{
			_isAllowStrengthen=true;
			proto_goods_info n=_equipList[i];
			int skillId=n.skill_id;
			int nextLv=n.lv;

			if(skillId==0)
			{
				nextLv=nextLv-(_rank-1)*10;

				// This sum equals n.lv, so the limit applies to the absolute level: with a maximum
				// of 20, level 15 passes and level 20 fails.
				if((_rank-1)*10+nextLv >= StrengthenWin.Instance.maxStrengthenLv)
				{
					_isAllowStrengthen=false;
				}
			}
			else
			{
				// Equipment with a skill is capped at twice the rank, e.g. level 4 at rank 2 is
				// blocked.
				if(_rank*2 <= n.lv)
				{
					_isAllowStrengthen=false;
				}
			}

			int upMoney=n.up_game_money;
			int rRank=n.rig_rank;

			if(rRank>_rank)
			{
				_isAllowStrengthen=false;
			}

			int nowItemNum=0;
			int needItemNum=0;
			proto_up_mat_info uInfo=n.up_mat_info;
			if(uInfo!=null && uInfo.goods_id>0)
			{
				needItemNum=uInfo.need_num;
				Goods uMat=IncClass.getGoodsVo(3,uInfo.goods_id);
				nowItemNum=uMat._nowNum;
				
				if(needItemNum>nowItemNum)
				{
					_isAllowStrengthen=false;
				}
			}

			// For skill equipment, nextLv is still the raw level here.
			if(nextLv==10)
			{
				_isAllowStrengthen=false;
			}

			if(upMoney>Common.userVo.metal)
			{
				_isAllowStrengthen=false;
			}

			if(_isAllowStrengthen)
			{
				break;
			}
		}

		// The strengthen point shows only when ranking up is not possible; the rank point below
		// overrides it.
		if(_isAllowStrengthen && !_isAllowUp)
		{
			strengthenPoint.gameObject.SetActive(true);
		}
		else
		{
			strengthenPoint.gameObject.SetActive(false);
		}
		
		if(_isAllowUp)
		{
			rankPoint.gameObject.SetActive(true);
			strengthenPoint.gameObject.SetActive(false);
		}
		else
		{
			rankPoint.gameObject.SetActive(false);
		}
	}
}
