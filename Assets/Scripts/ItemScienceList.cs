/*
 * Shows one science entry's icon and its level as lv/maxlv, e.g. 3/10. The level-up animation
 * plays when the entry can be upgraded.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemScienceList : MonoBehaviour 
{
	public short _scienceId=0;
	public int _sortId=0;
	public int _lv=0;
	public string _name;
	public string _pic;
	
	public int _needSP=0;
	public int _position=0;
	public int _needParticle=0;
	public List<proto_eff_info> _effList;
	public List<proto_eff_info> _effListNext;
	public bool _isAllowUp=false;

	public proto_science_info dataVo=null;

	private UISprite itemScienceListBg;
	private UISprite scienceIcon;
	private UILabel scienceLv;
	private GameObject levelUpMovie;

	void Awake()
	{
		itemScienceListBg=transform.Find("itemScienceListBg").GetComponent<UISprite>();
		scienceIcon=transform.Find("scienceIcon").GetComponent<UISprite>();
		scienceLv=transform.Find("scienceLv").GetComponent<UILabel>();
		levelUpMovie=transform.Find("levelUpMovie").gameObject;
	}

	public void initData(proto_science_info __dataVo)
	{
		dataVo=__dataVo;
		scienceIcon.spriteName=dataVo.pic;
		scienceLv.text=dataVo.lv+"/"+dataVo.maxlv;

		// The check runs only when the current building matches the science's required building;
		// the building level, particles and points must then all meet the needs. In the other
		// branch, _isAllowUp keeps its previous value.
		if(Common.nowBuild && Common.nowBuild._buildSortId==dataVo.limit_build_id)
		{
			_isAllowUp=dataVo.limit_build_lv<=Common.nowBuild._lv&&dataVo.need_par<=Common.userVo.particle&&dataVo.need_sp<=Common.userVo.now_sp;
			levelUpMovie.gameObject.SetActive(_isAllowUp);
		}
		else
		{
			levelUpMovie.gameObject.SetActive(false);
		}
	}
}
