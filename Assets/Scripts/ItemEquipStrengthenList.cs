/*
 * Renders one cell of the strengthen window's list, as either an equipment slot or a skill, and
 * works out whether it can be upgraded now. Awake caches the child widgets. Start then draws the
 * cell from public fields that the owner sets after creating it, and sends skill cells (_skillId >
 * 0) to initSkill. Both paths light the red point only when every level, material, metal and
 * rank-cap check passes. A click hands this cell to StrengthenWin.Instance.showEquipInfo, and
 * choose toggles its highlight.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemEquipStrengthenList : MonoBehaviour {
    
	public short _position; //位置
	/// <summary>
	/// Strengthen level, read as 0 to 10: the level bar fills by _lv / 10, and 10 counts as the top
	/// level.
	/// </summary>
	public int _lv; //等级
	public int _equipTypeId;
	public string _equipSortName; 
	public int _goodsSortId; //品质
	public int _rank; //品阶
	public int _needRigRank; //我的体甲品阶
	public int _skillId;
	public int _goodsId;
	public string _equipPic;
	public string _equipName;
	public string _equipInfo;
	public int _upMetal; //需让金币
	public int _matGoodsId; //需求物品
	public int _matNowNum; //现有的物品数量
	public int _matNeedNum; //需求的物品数量
	public bool _isLock; //未开启
	public List<EquipEff> _nowEffVos = new List<EquipEff>(); 
	public List<EquipEff> _nextEffVos = new List<EquipEff>();
	/// <summary>
	/// Recomputed in Start for equipment cells only, and left true only if none of the blocking
	/// checks fire.
	/// </summary>
	public bool _isAllowStrengthen = true;
	
	private UISprite equipBg; 
	private UISprite equipImg;
	private UISprite strengthenLvUpImg;
	private UISprite lockImg;
	private UISprite equipTypeImg;
	private UILabel equipTypeNameLab;
	private UISprite redPoint;
    private UILabel max;
    private UISprite chooseImg;
	/// <summary>
	/// equipBg, lockImg and equipTypeImg are optional children, but the other lookups below throw
	/// if their child is missing; the highlight starts hidden.
	/// </summary>
	void Awake() {
		if(transform.Find("equipBg")!=null) {
			equipBg = transform.Find("equipBg").GetComponent<UISprite>();
		}
		if(transform.Find("lockImg")!=null) {
			lockImg = transform.Find("lockImg").GetComponent<UISprite>();
		}
		if(transform.Find("equipTypeImg")!=null){
			equipTypeImg = transform.Find("equipTypeImg").GetComponent<UISprite>();
			// nameLab is looked up under equipTypeImg, so it exists exactly when equipTypeImg
			// does, and Start guards both with the same null check.
			equipTypeNameLab = equipTypeImg.transform.Find("nameLab").GetComponent<UILabel>();
		}
		equipImg = transform.Find("equipImg").GetComponent<UISprite>();
		redPoint = transform.Find("redPoint").GetComponent<UISprite>();
		strengthenLvUpImg = transform.Find("strengthenLvUpImg").GetComponent<UISprite>();
        max = transform.Find("max").GetComponent<UILabel>();
        chooseImg = transform.Find("chooseImg").GetComponent<UISprite>();
        chooseImg.gameObject.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {

        // Runs on the first frame after creation, so fields assigned right after instantiation are
        // already in place here.
        if (equipBg != null)
        {
			// Built from quality and rank, e.g. quality 3 and rank 2 give "goodsBg_3_2".
			equipBg.spriteName = "goodsBg_" + _goodsSortId + "_" + _rank;
		}
		if(equipTypeImg!=null) {
			equipTypeImg.spriteName = "equipTypeImg" + _equipTypeId;
			equipTypeNameLab.text = equip_type_config.GetObj(_equipTypeId).Name;
		}
		equipImg.spriteName = _equipPic;
		
		// For example, level 4 fills 0.4 of the bar and level 10 fills it completely.
		strengthenLvUpImg.fillAmount = _lv / 10f;
		
		
        // The max label shows only for an unlocked equipment cell at level 10; initSkill resets it
        // for skills.
        if (_lv == 10 && !_isLock)
        {
			if(_skillId==0) {
				max.gameObject.SetActive(true);
			}
			else {
                max.gameObject.SetActive(false);
            }
        }
        else
        {
            max.gameObject.SetActive(false);
        }

		UIEventListener.Get(gameObject).onClick = onShowEquipInfo;
		// Everything in the else branch applies to equipment only.
		if(_skillId>0) {
			initSkill();
		}
		else {
            if (lockImg != null) lockImg.gameObject.SetActive(_isLock);
            equipImg.width = 70;
            equipImg.height = 70;

            //强化等级
			strengthenLvUpImg.gameObject.SetActive(!_isLock);
            if (equipTypeImg != null) equipTypeImg.gameObject.SetActive(!_isLock);

			//强化按钮
			_isAllowStrengthen = true;
			// The lambda below dereferences this config, so _goodsId must resolve to one; with no
			// entry of the same ParentEquipId at _lv + 1, Find returns null and strengthening is
			// blocked.
			equip_config __nowEquipConfigVo = equip_config.GetObj(_goodsId);
			equip_config __nextEquipConfigVo = equip_config.GetList(false).Find((equip_config n)=>{
				return n.ParentEquipId==__nowEquipConfigVo.ParentEquipId && n.Lv==_lv+1;
			});
			if(__nextEquipConfigVo==null) _isAllowStrengthen = false;
            if (_matNeedNum > _matNowNum)
            {
				_isAllowStrengthen = false;
			}
			if(_upMetal>Common.userVo.metal) {
				_isAllowStrengthen = false;
			}
            if (_lv == 10)
            {
				_isAllowStrengthen = false;
			}
			if(_isLock) {
				_isAllowStrengthen = false;
			}
            // Rank sets a level offset, e.g. rig rank 3 with _lv 5 gives 25, which is blocked when
            // maxStrengthenLv is 25 or less.
            if ((StrengthenWin.Instance.nowRigItem._rank - 1) * 10 + _lv >= StrengthenWin.Instance.maxStrengthenLv)
            {
				_isAllowStrengthen = false;
			}
            if (_isAllowStrengthen)
            {
				redPoint.gameObject.SetActive(true);
			}
            else {
                redPoint.gameObject.SetActive(false);
            }
		}
	}
	
	public void initEquip() {
	}
	
	/// <summary>
	/// Returns early if Awake has not cached equipImg yet; skillName and skillLockImg must exist as
	/// children.
	/// </summary>
	public void initSkill () {
		if(equipImg==null) {
			return;
		}
		equipImg.spriteName = _equipPic;
		strengthenLvUpImg.fillAmount = _lv / 10f;
		
		UILabel __skillName = transform.Find("skillName").GetComponent<UILabel>();
		__skillName.text = _equipName;
		
		UISprite __skillLockImg = transform.Find("skillLockImg").GetComponent<UISprite>();
		// Level 0 shows the skill as locked.
		if(_lv==0) {
			__skillLockImg.gameObject.SetActive(true);
		}
		else {
			__skillLockImg.gameObject.SetActive(false);
		}
		
		bool __isAllowLv = true;
		if(_lv==10) {
			max.gameObject.SetActive(true);
			__isAllowLv = false;
		}
		else {
			max.gameObject.SetActive(false);
		}
		if(_matNowNum<_matNeedNum) {
			__isAllowLv = false;
		}
        if (_upMetal > Common.userVo.metal)
        {
			__isAllowLv = false;
		}
		// Skill level is capped at twice the rig rank, e.g. rank 3 allows upgrades up to level 6.
		if(StrengthenWin.Instance.nowRigItem._rank*2 <= _lv) {
			__isAllowLv = false;
		}
		
		if(__isAllowLv) {
			redPoint.gameObject.SetActive(true);
		}
		else {
			redPoint.gameObject.SetActive(false);
		}
	}
	
	private void onShowEquipInfo(GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		StrengthenWin.Instance.showEquipInfo(this);
	}

	public void choose(bool __isChoose) {
		// Unity's bool conversion skips this when the highlight child was not found.
		if(chooseImg) {
			chooseImg.gameObject.SetActive(__isChoose);
		}
	}
}
