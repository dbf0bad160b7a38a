/*
 * Shows the player's science items in three categories and lets the player level one up through
 * server messages. Start requests the list with message 11100. When it arrives, getScienceList
 * builds one hidden ItemScienceList per entry, places each at its anchor and marks categories that
 * have an item ready. The category buttons set _sortId and run flashMovie to fade that category
 * in. Clicking an item fills the info box, its level-up button sends 11101, and a 11102 message
 * updates items in place and redraws the open box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using UnityEngine;

public class ScienceWin : BaseUI {
	#region 编辑器变量

	private UIButton	rigSortBt1;
	private UIButton	rigSortBt2;
	private UIButton	rigSortBt3;

	private UIPanel		scienceListPanel; //装天赋物体的容器
	private UIPanel		positionPanel; //天赋容器的位置
	/// <summary>
	/// Starts hidden in Start and is opened by showScienceInfo; refreshScience redraws it only
	/// while it is active.
	/// </summary>
	private UIPanel		scienceInfoBox;

	private UILabel		sciencePoint;
	private UILabel		scienceSpeedLab;
	#endregion



	#region 公开数据
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no window is alive.
	/// </summary>
	public static ScienceWin Instance;

	#endregion

	#region 私有数据

	private int				_maxSciencePoint;
	/// <summary>
	/// Shown per hour by refreshSciencePoint; set only from the list message.
	/// </summary>
	private int				_scienceSpeed;
	/// <summary>
	/// Selected category, 1 to 3; flashMovie shows only items whose _sortId equals it.
	/// </summary>
	private int				_sortId = 1;

	/// <summary>
	/// Set by a click or by auto-open and kept after the box closes, so a later refresh or level-up
	/// still targets it.
	/// </summary>
	private ItemScienceList nowScienceItem;//当前选中的项目

	/// <summary>
	/// Filled only by getScienceList in server order; refreshes look items up here by science id.
	/// </summary>
	private List<ItemScienceList> scienceItemVos = new List<ItemScienceList>();


	#endregion
	#region 方法

	/// <summary>
	/// Every lookup uses a fixed child path, so a renamed child throws here; Start relies on these
	/// fields being set.
	/// </summary>
	public override void Awake()
	{
		base.Awake();
		Instance = this;
		scienceInfoBox = transform.Find("scienceInfoBox").GetComponent<UIPanel>();
		sciencePoint = transform.Find("sciencePointLabel/sciencePoint").GetComponent<UILabel>();
		scienceSpeedLab = transform.Find("sciencePointLabel/scienceSpeedLab").GetComponent<UILabel>();
		rigSortBt1 = transform.Find("rigSortBt1").GetComponent<UIButton>();
		rigSortBt2 = transform.Find("rigSortBt2").GetComponent<UIButton>();
		rigSortBt3 = transform.Find("rigSortBt3").GetComponent<UIButton>();
		scienceListPanel = transform.Find("scienceListPanel").GetComponent<UIPanel>();
		positionPanel = transform.Find("positionPanel").GetComponent<UIPanel>();
	}

	public override void Start()
	{
		base.Start();
		scienceInfoBox.gameObject.SetActive(false);
		// These are onPress handlers, and each ignores the release event, so they act on press
		// down only.
		UIEventListener.Get(scienceInfoBox.transform.Find("closeBt").gameObject).onPress = closeInfoBox;
		UIEventListener.Get(scienceInfoBox.transform.Find("clickBox").gameObject).onPress = closeInfoBox;
		UIEventListener.Get(scienceInfoBox.transform.Find("notFullLevel/scienceLvUpBt").gameObject).onPress = sendScienceLvUp;


		// All three buttons share one handler, which tells them apart by GameObject name.
		UIEventListener.Get(rigSortBt1.gameObject).onClick = showScienceList;
		UIEventListener.Get(rigSortBt2.gameObject).onClick = showScienceList;
		UIEventListener.Get(rigSortBt3.gameObject).onClick = showScienceList;

		// Red dots stay hidden until the list arrives and getScienceList recomputes them.
		rigSortBt1.transform.Find("redPoint").gameObject.SetActive(false);
		rigSortBt2.transform.Find("redPoint").gameObject.SetActive(false);
		rigSortBt3.transform.Find("redPoint").gameObject.SetActive(false);

		// The reply comes back through requestData as 11100 and builds the list.
		send_science_science_list send_Science_Science_List = new send_science_science_list();
		send_Science_Science_List.type = 1;
		Net.send(11100, send_Science_Science_List);
	}


	public void refreshSciencePoint()
	{
		// With a speed of 30 the label reads the text from IncClass.Inter(1577) followed by
		// "30/h"; the point label shows the user's current points, not a field of this window.
		scienceSpeedLab.text = IncClass.Inter(1577) + _scienceSpeed + "/h";
		sciencePoint.text = Common.userVo.now_sp.ToString();
	}

	private void sendScienceLvUp(GameObject go, bool s)
	{
	    if (!s) {
            return;
		}

		SoundAction.PlayUISound("buttonAll");

		// Uses Unity's object truth test, so nothing is sent until an item has been selected.
		if (nowScienceItem)
		{
			send_science_up_science send_Science_Up_Science = new send_science_up_science();
			send_Science_Up_Science.science_id = nowScienceItem._scienceId;
			Net.send(11101, send_Science_Up_Science);
		}

	}

	private void closeInfoBox(GameObject go, bool s)
	{
	    if (!s) {
            return;
		}

		scienceInfoBox.gameObject.SetActive(false);
	}


	private void showScienceList(GameObject go)
	{
		 // All buttons are reset to the unselected sprite before the clicked one is highlighted;
		 // an unknown name keeps the old _sortId with nothing highlighted, and the animation still
		 // runs.
		 rigSortBt1.normalSprite  = "TypeBt1_0";
		 rigSortBt2.normalSprite  = "TypeBt1_0";
		 rigSortBt3.normalSprite  = "TypeBt1_0";

		if (go.name == "rigSortBt1")
		{
			_sortId = 1;
			rigSortBt1.normalSprite  = "TypeBt1_1";

		}
		else if (go.name == "rigSortBt2")
		{
			_sortId = 2;
			rigSortBt2.normalSprite  = "TypeBt1_1";

		}
		else if (go.name == "rigSortBt3")
		{
			_sortId = 3;
			rigSortBt3.normalSprite  = "TypeBt1_1";

		}

		StartCoroutine(flashMovie());
	}

	private IEnumerator flashMovie()
	{
		SoundAction.PlayAudio("openSkill",transform);//播放音效

		// Items already fully opaque stay active so the visible category does not blink; every
		// other item is hidden first.
		for (int __i = 0; __i < scienceItemVos.Count; __i++)
		{
			ItemScienceList __item = scienceItemVos[__i];
			if (__item.GetComponent<UIPanel>().alpha == 1f)
			{
				continue;
			}
			__item.gameObject.SetActive(false);
		}

		for (int __i = 0; __i < scienceItemVos.Count; __i++)
		{
			// Each item gets its own random delay of 0.05 to 0.1 seconds, so the category appears
			// one item after another.
			float		__time	 = UnityEngine.Random.Range(0.05f, 0.1f);
			ItemScienceList __item = scienceItemVos[__i];
			__item.gameObject.SetActive(true);
			TweenAlpha	__tween  = __item.GetComponent<TweenAlpha>();
			__tween.enabled		 = true;
			__tween.PlayForward();
			// Matching items wait the full delay and snap to alpha 1. Others wait half as long and
			// are hidden, so skipping them goes faster.
			if (__item._sortId == _sortId)
			{
                yield return new WaitForSeconds(__time);
				__item.GetComponent<UIPanel>().alpha = 1f;
				__item.gameObject.SetActive(true);
				__tween.enabled		 = false;

			}
			else
			{
                yield return new WaitForSeconds(__time/2);
				__item.GetComponent<UIPanel>().alpha = 0f;
				__item.gameObject.SetActive(false);
				__tween.enabled		 = false;
			}
		}
	}

	public void requestData(ServerData e)
	{
		ushort __headData = e.HeadData;
		// Decoding happens before the try block, so a failure in Net.recv is not caught below.
		object __data = Net.recv(__headData , e._data);
		try {
		
			// 11100 builds the list and 11102 refreshes it; any other header goes to
			// IncClass.getResult.
			switch (__headData)
			{
				case 11100:

					getScienceList(__data);

					break;

				case 11102:

					refreshScience(__data);

					break;

				default:
					IncClass.getResult(__data);
					break;
			}
		}
		catch (Exception __ex) {
			Debug.Log(__ex.Message);
			BuglyAgent.ReportException(__ex, name);
		}
	}

	private void refreshScience(object obj)
	{
		recv_science_ref __science_Ref = (recv_science_ref)obj;

		for (int __i = 0; __i < __science_Ref.science_list.Count; __i++)
		{
			proto_science_info __sVo = __science_Ref.science_list[__i];
			//刷新的时候不需要设置Parent
			ItemScienceList __scienceItem = addUpdateScience(__sVo, null);
			//判断当前选中的scienceItem是否被刷新 如果是 刷新信息框内容
			if (scienceInfoBox.isActiveAndEnabled && nowScienceItem == __scienceItem)
			{
				showScienceInfo(__scienceItem.gameObject);
			}
		}

		// Every item re-runs initData with its stored dataVo, including items this message did not
		// contain.
		for (int __i = 0; __i < scienceItemVos.Count; __i++)
		{
			ItemScienceList __item = scienceItemVos[__i];
			__item.initData(__item.dataVo);
		}

		// Find returns the item or null, and Unity's implicit bool makes the dot visible only when
		// some item in that category has _isAllowUp.
		rigSortBt1.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 1 && n._isAllowUp == true));
		rigSortBt2.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 2 && n._isAllowUp == true));
		rigSortBt3.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 3 && n._isAllowUp == true));

	}

	private void getScienceList(object obj)
	{
		recv_science_science_list __science_List = (recv_science_science_list)obj;
		SoundAction.PlayAudio("openSkill",transform);//播放音效

		// The prefab is loaded once and shared by every instantiated item.
		GameObject __itemObj = (GameObject)Resources.Load("ItemScienceList");

		_maxSciencePoint 	= __science_List.max_sp;
		_scienceSpeed 		= __science_List.sp_speed;
		refreshSciencePoint();

		for (int __i = 0; __i < __science_List.science_list.Count; __i++)
		{
			proto_science_info __sVo = __science_List.science_list[__i];
			ItemScienceList __scienceItem = addUpdateScience(__sVo, __itemObj);

			scienceItemVos.Add(__scienceItem);

			UIEventListener.Get(__scienceItem.gameObject).onClick = showScienceInfo;
			// New items stay hidden until flashMovie decides which category to show.
			__scienceItem.gameObject.SetActive(false);
		}


		rigSortBt1.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 1 && n._isAllowUp == true));
		rigSortBt2.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 2 && n._isAllowUp == true));
		rigSortBt3.transform.Find("redPoint").gameObject.SetActive(scienceItemVos.Find(n => n.dataVo.sort_id == 3 && n._isAllowUp == true));

		if (Common.autoOpenScienceId > 0)
		{
			// If no item has that id, nowScienceItem is null and no category or info box is opened.
			nowScienceItem = scienceItemVos.Find(n => n._scienceId == Common.autoOpenScienceId);
			// Opening the item's category first makes the info box appear over the correct list.
			if (nowScienceItem != null && nowScienceItem._sortId == 1)
			{
				showScienceList(rigSortBt1.gameObject);
			}
			else if (nowScienceItem != null && nowScienceItem._sortId == 2)
			{
				showScienceList(rigSortBt2.gameObject);
			}
			else if (nowScienceItem != null && nowScienceItem._sortId == 3)
			{
				showScienceList(rigSortBt3.gameObject);
			}
			// Passing null keeps the nowScienceItem found above; showScienceInfo returns early if
			// it is null.
			showScienceInfo(null);
			// Cleared so the auto-open happens only once per request.
			Common.autoOpenScienceId = 0;
		}

		StartCoroutine(flashMovie());
	}

	/// <summary>
	/// A null prefab means update an existing item, and a prefab means create one under
	/// scienceListPanel. Either way the fields are copied, the item is placed and initData runs.
	/// Adding new items to scienceItemVos is left to the caller.
	/// </summary>
	private ItemScienceList addUpdateScience(proto_science_info __sVo, GameObject __prefab)
	{
		short __science_id			= __sVo.science_id;
		int __sort_id				= __sVo.sort_id;
		int __position				= __sVo.position;

		int __lv					= __sVo.lv;
		string __pic				= __sVo.pic;
		string __name				= __sVo.name;

		int __need_sp				= __sVo.need_sp;
		int __need_par				= __sVo.need_par;
		List<proto_eff_info>		__eff_list;
		List<proto_eff_info>		__eff_list_next;

		
		ItemScienceList __scienceItem;
		if (__prefab == null)
		{
			__scienceItem = scienceItemVos.Find(n => n._scienceId == __sVo.science_id);
		}
		else
		{
			__scienceItem = NGUITools.AddChild(scienceListPanel.gameObject, __prefab).AddComponent<ItemScienceList>();
		}
		__scienceItem.name			= "ItemScienceList" + __science_id;
		__scienceItem._scienceId	= __science_id;
		__scienceItem._lv			= __lv;
		__scienceItem._name			= __name;
		__scienceItem._needSP		= __need_sp;
		__scienceItem._pic			= __pic;
		__scienceItem._sortId		= __sort_id;
		__scienceItem._position		= __position;
		__scienceItem._needParticle	= __need_par;
		__scienceItem._effList		= __eff_list		= __sVo.eff_list;
		__scienceItem._effListNext	= __eff_list_next	= __sVo.eff_list_next;
		// Position 4 uses the world position of positionPanel's child "position4"; a missing
		// anchor throws.
		GameObject __position_go				= positionPanel.transform.Find("position" + __position).gameObject;
		__scienceItem.transform.position		= __position_go.transform.position;
		__scienceItem.initData(__sVo);
		return __scienceItem;
	}

	private void showScienceInfo(GameObject go)
	{
		if (go != null)
		{
			// GetComponentInParent lets a click on any child of an item resolve to that item.
			nowScienceItem = go.GetComponentInParent<ItemScienceList>();
		}
		if (nowScienceItem == null)
		{
			return;
		}
		// The sound plays only when the box opens, not when an open box is redrawn.
		if (!scienceInfoBox.isActiveAndEnabled)
		{
			SoundAction.PlayUISound("buttonAll");
			scienceInfoBox.gameObject.SetActive(true);
		}
		UISprite __scienceIcon		= scienceInfoBox.transform.Find("scienceIcon").GetComponent<UISprite>();
		UILabel __scienceLv			= scienceInfoBox.transform.Find("scienceLv").GetComponent<UILabel>();

		UILabel __scienceLvBefore	= scienceInfoBox.transform.Find("scienceLvBefore").GetComponent<UILabel>();
		UILabel __qualityNumBefore	= scienceInfoBox.transform.Find("qualityNumBefore").GetComponent<UILabel>();

		UILabel __scienceName		= scienceInfoBox.transform.Find("scienceName").GetComponent<UILabel>();
		UILabel __scienceQuality	= scienceInfoBox.transform.Find("scienceQuality").GetComponent<UILabel>();

		GameObject __notFullLevel	= scienceInfoBox.transform.Find("notFullLevel").gameObject;
		UILabel __costSciencePoint	= __notFullLevel.transform.Find("costSciencePoint").GetComponent<UILabel>();
		UILabel __costParticlePoint = __notFullLevel.transform.Find("costParticlePoint").GetComponent<UILabel>();
		UILabel __scienceLvAfter	= __notFullLevel.transform.Find("scienceLvAfter").GetComponent<UILabel>();
		UILabel __qualityNumAfter	= __notFullLevel.transform.Find("qualityNumAfter").GetComponent<UILabel>();

		// need_sp of 0 means the item is at full level, so the cost panel is swapped for
		// fullLevel.
		__notFullLevel.gameObject.SetActive(nowScienceItem.dataVo.need_sp > 0);
		scienceInfoBox.transform.Find("fullLevel").gameObject.SetActive(nowScienceItem.dataVo.need_sp == 0);


		// Level 3 of a maximum of 10 reads "3/10".
		__scienceLv.text			= nowScienceItem._lv + "/" + nowScienceItem.dataVo.maxlv;
		__scienceIcon.spriteName	= nowScienceItem._pic;

		__scienceLvBefore.text		= "Lv." + nowScienceItem._lv;
		__scienceLvAfter.text		= "Lv." + (nowScienceItem._lv + 1);

		__scienceName.text			= nowScienceItem.dataVo.name;

		// A cost the user cannot afford is wrapped in the NGUI colour tag [FF2525]...[-], which
		// shows it in red; an exactly equal amount stays plain.
		if (nowScienceItem._needSP > Common.userVo.now_sp)
		{
			__costSciencePoint.text		= "[FF2525]" + nowScienceItem._needSP + "[-]";
		}
		else
		{
			__costSciencePoint.text		= nowScienceItem._needSP.ToString();
		}

		if (nowScienceItem._needParticle > Common.userVo.particle)
		{
			__costParticlePoint.text	= "[FF2525]" + nowScienceItem._needParticle + "[-]";
		}
		else
		{
			__costParticlePoint.text	= nowScienceItem._needParticle.ToString();
		}

		string __scienceEffName1 	= string.Empty;
		string __scienceEffName2	= string.Empty;

		float __scienceEffNum1		= 0;
		float __scienceEffNum2		= 0;

		float __scienceEffNumAfter1 = 0;
		float __scienceEffNumAfter2 = 0;

		// The first effect fills slot 1 and each later one overwrites slot 2, so with three
		// effects slot 2 holds the last.
		if (nowScienceItem._effList != null)
		{
			for (int __i = 0; __i < nowScienceItem._effList.Count; __i++)
			{
				proto_eff_info effVo = nowScienceItem._effList[__i];
				if (__i == 0)
				{
					__scienceEffName1 = effVo.eff_name;
					__scienceEffNum1  = effVo.eff_num;
				}
				else
				{
					__scienceEffName2 = effVo.eff_name;
					__scienceEffNum2  = effVo.eff_num;
				}
			}	
		}
			
		// Next-level effects overwrite the names from the current list, and only slot 1 is shown
		// below.
		if (nowScienceItem._effListNext != null)
		{
			for (int __i = 0; __i < nowScienceItem._effListNext.Count; __i++)
			{
				proto_eff_info effVo = nowScienceItem._effListNext[__i];
				if (__i == 0)
				{
					__scienceEffName1 = effVo.eff_name;
					__scienceEffNumAfter1 = effVo.eff_num;
				}
				else
				{
					__scienceEffName2 = effVo.eff_name;
					__scienceEffNumAfter2 = effVo.eff_num;
				}
			}			
		}

		__scienceQuality.text   	= __scienceEffName1;

		// Values strictly between 0 and 1 are shown as percentages, so 0.15 reads "15%", while 1.5
		// reads "1.5" and 0 reads "0".
		if (__scienceEffNum1 > 0 && __scienceEffNum1 < 1)
		{
			__qualityNumBefore.text 	= __scienceEffNum1*100 + "%";
		}
		else
		{
			__qualityNumBefore.text 	= __scienceEffNum1.ToString();
		}

		if (__scienceEffNumAfter1 > 0 && __scienceEffNumAfter1 < 1)
		{
			__qualityNumAfter.text  	=  __scienceEffNumAfter1 *100+ "%";
		}
		else
		{
			__qualityNumAfter.text  	=  __scienceEffNumAfter1.ToString();
		}
	}

	private void closeWin(GameObject go, bool s)
	{
	    if (!s) {
            return;
		}

		SoundAction.PlayUISound("buttonAll");
		// Destroying the window GameObject runs OnDestroy, which clears the static references.
		Destroy(gameObject);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Both static references are cleared so nothing else reaches a destroyed window through
		// them.
		Instance = null;
		Common.NowWin = null;
	}

	#endregion
}
