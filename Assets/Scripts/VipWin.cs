/*
 * Shows the player's VIP levels in a window. On start it requests VIP data from the server, and
 * the reply fills in the reached level, the experience bar and the per-level records. The prev and
 * next buttons step a viewed level between 0 and the highest configured level. Each step rebuilds
 * the perk text, the gift grid and the claim button from the stored records. Claiming sends the
 * viewed level to the server, and a successful reply marks that level's record as received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VipWin : UnityEngine.MonoBehaviour {
	private UIButton pickBt;
	
	private UILabel prevVipLab;
	
	private UILabel nextVipLab;
	
	private UISprite vipExpPro;

	private UILabel vipExp;
		
	private UILabel vipNum;
	
	private UILabel vipPower;
	
	private UIButton prevVipBt;
	
	private UILabel prevVipLvLab;

	private UIButton nextVipBt;
	
	private UILabel nextVipLvLab;
	
	private UIGrid vipGiftList;
	
	private UILabel vipGiftLab;

	public static VipWin Instance;
	
	/// <summary>
	/// Per-level records from the server reply, looked up by vip_lv whenever a level is shown or
	/// claimed.
	/// </summary>
	private List<proto_vip_info> vipList;
	
	/// <summary>
	/// Highest VipLv found in vip_function_config, the upper bound for the next button.
	/// </summary>
	private int maxLv;
	
	/// <summary>
	/// Level the player has actually reached, taken from the server reply.
	/// </summary>
	private short nowVipLv;
	
	/// <summary>
	/// Level currently displayed; the buttons change it and showVipInfo overwrites it.
	/// </summary>
	private int lookVipLv;

	void Awake()
	{
		Instance = this;
		// Child widgets are cached by hierarchy path; if a child is renamed, Find returns null and
		// GetComponent throws.
		pickBt = transform.Find("pickBt").GetComponent<UIButton> ();
		prevVipLab=transform.Find("prevVipLab").GetComponent<UILabel> ();
		nextVipLab = transform.Find("nextVipLab").GetComponent<UILabel> ();
		vipExpPro =  transform.Find("vipExpPro").GetComponent<UISprite> ();
		vipExp =  transform.Find("vipExp").GetComponent<UILabel> ();
		vipNum =  transform.Find("vipNum").GetComponent<UILabel> ();
		vipPower = transform.Find("vipPowerListBox/vipPowerGridBox/vipPower").GetComponent<UILabel> ();
		prevVipBt = transform.Find("prevVipBt").GetComponent<UIButton> ();
		prevVipLvLab =  prevVipBt.transform.Find("prevVipLvLab").GetComponent<UILabel> ();
		nextVipBt = transform.Find("nextVipBt").GetComponent<UIButton> ();
		nextVipLvLab =  nextVipBt.transform.Find("nextVipLvLab").GetComponent<UILabel> ();
		vipGiftList =  transform.Find("vipGiftList").GetComponent<UIGrid> ();
		vipGiftLab =  transform.Find("vipGiftLab").GetComponent<UILabel> ();
	}
	/**
	*初始化方法
	*/
	void Start()
	{
		UIEventListener.Get (transform.Find ("closeBt").gameObject).onClick = clickCloseWin; 
		UIEventListener.Get (pickBt.gameObject).onClick = pickGift;
		UIEventListener.Get (prevVipBt.gameObject).onClick = preVipInfo;
		UIEventListener.Get (nextVipBt.gameObject).onClick = nextVipInfo;
		// The reply to this request is handled by the _13000 case in requestData.
		Net.send (Command._13000);
	}

	private void preVipInfo(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Stops at level 0; the prefix decrement changes lookVipLv before it is shown.
		if (lookVipLv <= 0)
			return;
		showVipInfo (-- lookVipLv);
	}

	private void nextVipInfo(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Stops at maxLv; the prefix increment changes lookVipLv before it is shown.
		if (lookVipLv >= maxLv)
			return;
		showVipInfo (++ lookVipLv);
	}

	private void pickGift(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// The button is disabled and given the received label before the reply arrives, so further
		// clicks send no second request.
		pickBt.isEnabled = false;
		UILabel label = pickBt.transform.Find ("label").GetComponent<UILabel> ();
		label.text = IncClass.Inter(Tip._766);
		send_re_vip_goods vo = new send_re_vip_goods ();
		// The claim is for the level being viewed, not the level reached.
		vo.vip_lv = (short) lookVipLv;
		Net.send (Command._13001, vo);
	}
	/// <summary>
	/// 请求数据接口
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort ph = e.HeadData;
		// Net.recv decodes the payload by header; any handler exception is logged and reported
		// under this object's name.
		object obj = Net.recv(ph, e._data);
		try {
			switch (ph) {
			case Command._13000:
				getVipInfo(obj);
				break;
			case Command._13001:
				pickGiftBack(obj);
				break;
			default:
				IncClass.getResult(obj);
				break;
			}
		} catch (Exception ex) {
			Debug.Log (ex.Message);
			BuglyAgent.ReportException (ex, name);
		}
	}

	private void pickGiftBack(object obj)
	{
		recv_re_vip_goods vo = (recv_re_vip_goods)obj;
		// On success, only the record whose vip_lv equals the viewed level is marked as received.
		if (IncClass.getBackResult (vo.result)) {
			for (int i = 0; i < vipList.Count; i ++) {
				proto_vip_info vipInfo = vipList [i];
				int vipLv = vipInfo.vip_lv;
				if (vipLv == lookVipLv) {
					vipInfo.is_receive = true;
				}
			}
		}
	}
	/**
	 * 获取当前vip信息
	 */
	private void getVipInfo(object obj)
	{
		recv_get_vip_info vo = (recv_get_vip_info)obj;
		
		nowVipLv = vo.vip_lv;

		lookVipLv = vo.vip_lv;
		
		int vipExpNum = vo.vip_exp;//vip经验值

		vipList = vo.vip_list;
		
		// Sorting descending puts the highest VipLv at index 0, so the config needs at least one
		// row.
		List<vip_function_config> vipLst = vip_function_config.GetList (false).OrderByDescending (n => n.VipLv).ToList();
		
		maxLv = vipLst [0].VipLv;

		if (nowVipLv > 1) {
			// Tip._1603 is a '|'-separated list of level names indexed by level, e.g. at level 3
			// the previous label uses entry 2 and the next label uses entry 4.
			prevVipLab.text = IncClass.Inter (Tip._1603).Split ('|')[nowVipLv - 1];
		}
			
		prevVipLvLab.gameObject.SetActive (nowVipLv > 0);
		nextVipLab.gameObject.SetActive (nowVipLv < 13);
		if(nowVipLv < 13)
			nextVipLab.text = IncClass.Inter(Tip._1603).Split('|')[nowVipLv + 1];
					
		for (int i = 0; i < vipList.Count; i ++) {
			proto_vip_info vipInfo = vipList [i];
			int vipLv = vipInfo.vip_lv;
			int needVipExp = vipInfo.need_vip_exp;
			// Progress is measured toward the next level, e.g. 150 exp against a need of 300 fills
			// half the bar and reads 150/300; if no record matches, the bar and text keep their
			// earlier values.
			if (vipLv == nowVipLv + 1) {
				vipExpPro.fillAmount = (float)vipExpNum/ (float)needVipExp;
				vipExp.text = vipExpNum + "/" + needVipExp;
				break;
			}
		}

		// At the top level this hides the next label, overriding the earlier SetActive.
		if (nowVipLv == maxLv) {
			nextVipLab.gameObject.SetActive(false);
		}

		showVipInfo (nowVipLv);
	}
	private void showVipInfo(int __vipLv){
		try{
			if(__vipLv == 0){
				__vipLv = 0;
			}
			lookVipLv = __vipLv;

			if (lookVipLv > 0) {
				proto_vip_info prevInfo = vipList.Find (n => n.vip_lv == lookVipLv - 1);
				// A red dot marks the previous level when it is above 0, already reached and not
				// yet claimed.
				prevVipBt.transform.Find ("redPoint").gameObject.SetActive (prevInfo != null && prevInfo.vip_lv > 0 && !prevInfo.is_receive && !(nowVipLv < prevInfo.vip_lv));
			}
			if (lookVipLv < maxLv) {
				proto_vip_info nextInfo = vipList.Find (n => n.vip_lv == lookVipLv + 1);
				// The same rule applies to the next level, without the above-0 check.
				nextVipBt.transform.Find ("redPoint").gameObject.SetActive (nextInfo != null && !nextInfo.is_receive && !(nowVipLv < nextInfo.vip_lv));
			}
			if (nowVipLv >= __vipLv) {
				pickBt.gameObject.SetActive (true);
			} else {
				pickBt.gameObject.SetActive(false);
			}
			// The title and the gift caption both use the viewed level's name.
			vipNum.text = string.Format(IncClass.Inter (Tip._1606), IncClass.Inter (Tip._1603).Split ('|') [__vipLv]);

			vipGiftLab.text = string.Format(IncClass.Inter(Tip._1018), IncClass.Inter(Tip._1603).Split('|')[__vipLv]);

			prevVipBt.gameObject.SetActive (__vipLv > 0);
			if(__vipLv>0)
				prevVipLvLab.text = IncClass.Inter (Tip._1603).Split ('|')[__vipLv - 1];

			nextVipBt.gameObject.SetActive(__vipLv < maxLv);
			if(__vipLv < maxLv)
				nextVipLvLab.text = IncClass.Inter (Tip._1603).Split ('|') [__vipLv + 1];

				
			proto_vip_info vipInfo = null;
			for (int i = 0; i < vipList.Count; i ++) {
				proto_vip_info _vipInfo = vipList [i];
				int vipLv = _vipInfo.vip_lv;
				if (vipLv == __vipLv) {
					vipInfo = _vipInfo;
				}
			}
			string str = string.Empty;
			// id_list and num_list are read in step: each effect's Des format gets the matching
			// number, giving one line per effect.
			for (int i = 0; i < vipInfo.id_list.Count; i ++) {
				vip_eff_config eff_Cfg = vip_eff_config.GetObj (vipInfo.id_list[i]);
				str = str + string.Format(eff_Cfg.Des, vipInfo.num_list[i]) + "\n";
			}
			
			if (nowVipLv >= __vipLv) {
				vipPower.text = str;
			} else {
				// NGUI color markup greys out the perks of levels not yet reached.
				vipPower.text = "[999999]" + str + "[-]";
			}
			
			bool has_receive = vipInfo.is_receive;
			
			UILabel pickBtLabel = pickBt.transform.Find ("label").GetComponent<UILabel> ();
			
			// The button has three states: claimed shows Tip._766 and is disabled; not reached
			// shows Tip._857 and is disabled; reached and unclaimed shows Tip._765 and is enabled.
			if (has_receive) {
				pickBt.isEnabled = false;
				pickBtLabel.text = IncClass.Inter (Tip._766);
			} else {
				if (nowVipLv < __vipLv) {
					pickBtLabel.text = IncClass.Inter (Tip._857);
				} else {
					pickBtLabel.text = IncClass.Inter (Tip._765);
				}
				pickBt.isEnabled = nowVipLv >= __vipLv;
			}
			// DestroyImmediate removes the child at once, so childCount drops; a deferred Destroy
			// would keep this loop from ending.
			while (vipGiftList.transform.childCount > 0) {
				DestroyImmediate (vipGiftList.transform.GetChild (0).gameObject);
			}

			List<proto_goods_info> vipGiftCfgList = vipInfo.goods_list;

			for (int i = 0; i < vipGiftCfgList.Count; i ++) {
				ItemGoods itmObj = NGUITools.AddChild(vipGiftList.gameObject,Data.itemGoodsPrefab).AddComponent<ItemGoods>();
				itmObj.initData(vipGiftCfgList[i]);
				itmObj.transform.localScale = new Vector3(0.85f,0.85f,0.85f);
			}
			// Asks the grid to lay out the newly added items.
			vipGiftList.repositionNow = true;

			vipGiftLab.gameObject.SetActive(vipGiftCfgList.Count > 0);
			// This overrides the visibility set earlier: with no gifts, neither the caption nor
			// the claim button shows.
			pickBt.gameObject.SetActive(vipGiftCfgList.Count > 0);
		}catch{
		}
	}
	private void clickCloseWin(GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		closeWin ();
	}
	public void closeWin()
	{
		Destroy (gameObject);
	}

	void  OnDestroy()
	{
		Instance = null;
		// Also clears Common.NowWin.
		Common.NowWin = null;
	}
}
