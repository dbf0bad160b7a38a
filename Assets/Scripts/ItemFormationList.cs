/*
 * Shows one formation in the formation window's list. Awake caches the children and hides the
 * highlight. initData copies a server formation record into the public fields, marks the cell
 * locked when there is no current-level info, and loads the position configs for this formation at
 * its level. A click passes the cell to FormationWin.Instance.showFormationInfo, and the window
 * switches the highlight through choose and cancelChoose.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemFormationList : MonoBehaviour {
	
	public int _formationId;
	public string _name;
	public string _pic;
	public string _info;
	public int _limitLv;
	public int _lv;
	public int _costParticle;
	public bool _isLock;
	public List<formation_position_config> _posList;
	public List<proto_goods_info> _goodsList;
	
	private UISprite formationImg;
    private UILabel formationLv;
    private UISprite lockImg;
    private GameObject redPoint;
    private GameObject chooseImg;
	public proto_formation_info dataVo;

	void Awake() {
		formationImg = transform.Find("formationImg").GetComponent<UISprite>();
		formationLv = transform.Find("formationLv").GetComponent<UILabel>();
		lockImg = transform.Find("lockImg").GetComponent<UISprite>();
        chooseImg = transform.Find("chooseImg").gameObject;
        redPoint = transform.Find("redPoint").gameObject;
		chooseImg.gameObject.SetActive (false);
	}
	
	void Start() {
		UIEventListener.Get(gameObject).onClick = chooseFormation;
	}
	
	public void initData(proto_formation_info __fVo) {
		dataVo = __fVo;
		proto_formation_info __nowFVo = __fVo.now_formation_info;
		proto_formation_info __nextFVo = __fVo.next_formation_info;
		// Upgrade costs come from next-level info; when it is null, _goodsList, _limitLv and
		// _costParticle keep their earlier values.
		if(__nextFVo!=null) {
			_goodsList = __nextFVo.need_goods_list;
			_limitLv = __nextFVo.limit_lv;

            // Takes the amount of the first goods entry of sort 9; if there is none, _costParticle
            // is left unchanged.
            for (int i = 0; i < _goodsList.Count; i++)
            {
                proto_goods_info __goodsInfoVo = _goodsList[i];
                if(__goodsInfoVo.goods_sort_id==9) {
                    _costParticle = __goodsInfoVo.num;
                    break;
                }
            }
		}
		_formationId = __fVo.formation_id;
		_name = __fVo.name;
		_info = __fVo.info;
		_pic = __fVo.pic;
		formationImg.spriteName = _pic;
		// A locked formation still uses level 1, so _posList below finds the level-1 positions.
		if(__nowFVo==null) {
			_isLock = true;
			_lv = 1;
			lockImg.gameObject.SetActive(true);
			formationLv.text = string.Empty;
		}
		else {
			_isLock = false;
			lockImg.gameObject.SetActive(false);
			_lv = __nowFVo.lv;
			formationLv.text = "Lv."+_lv;
		}
		redPoint.gameObject.SetActive(__fVo.is_up);
		// The filter reads dataVo and _lv, so they must be set before this line.
		_posList = formation_position_config.GetList(false).FindAll((formation_position_config n)=>{
			return n.FormationId==dataVo.formation_id && n.Lv==_lv;
		});
	}
	
	public void chooseFormation(GameObject go) {
		SoundAction.PlayUISound("buttonAll");
		if(FormationWin.Instance) {
			FormationWin.Instance.showFormationInfo(this);
		}
	}
	
	public void choose() {
		chooseImg.gameObject.SetActive(true);
	}
	
	public void cancelChoose() {
		chooseImg.gameObject.SetActive(false);
	}
}
