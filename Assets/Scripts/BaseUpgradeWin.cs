/*
 * Shows the level-up reward window. initData finds the config row for the player's current level,
 * writes the level into the title and rebuilds the goods grid from that row's gift string. Server
 * replies fall through to IncClass.getResult, with exceptions logged and reported.
 */
using UnityEngine;

using System;



using System.Collections.Generic;



public class BaseUpgradeWin : BaseUI {

	 



	public static BaseUpgradeWin Instance;

	

	private UIGrid goodsList;

	private UILabel upgradeLvLab;



	public override void Awake() {

		base.Awake();

		Instance = this;

		goodsList = this.transform.Find("goodsList").GetComponent<UIGrid>();

		upgradeLvLab = this.transform.Find("upgradeLvLab").GetComponent<UILabel>();

	}

	

	public override void Start() {

		base.Start(); 

	}

	

	/// <summary>
	/// A user_up_config row for the current level must exist, since its ExtraInfoGift is read
	/// without a check.
	/// </summary>
	public void initData() {

		upgradeLvLab.text = string.Format(IncClass.Inter(1595), Common.userVo.user_lv);



		user_up_config vo = user_up_config.GetList(false).Find(n => n.Lv == Common.userVo.user_lv);



		List<Goods> giftList = IncClass.getGoodsListByStr(vo.ExtraInfoGift);



		// DestroyImmediate empties the grid at once, so the while loop ends and the new items are
		// not mixed with the old ones.
		while (goodsList.transform.childCount > 0) {

			DestroyImmediate(goodsList.transform.GetChild(0).gameObject);

		}

		for (int i = 0; i < giftList.Count; i++) {

			ItemGoods item = NGUITools.AddChild(goodsList.gameObject, Data.itemGoodsPrefab).AddComponent<ItemGoods>();

			item.initData(giftList[i]);

			item.removeEvent();

		}

		goodsList.repositionNow = true;

	}

	// 关闭后提示下一个解锁功能
	public override void closeWin() {

		base.closeWin();

		Main.Instance.OpenWindow("UnLockWin");

	}



	/**

	 * recv protocol string

	 */

	public void requestData(ServerData e) {

		ushort commandId = e.HeadData;

		object msg = Net.recv(commandId, e._data);



		try {

			switch (commandId) {



			default:

				IncClass.getResult(msg);

				break;

			}

		} catch(Exception ex) {

			Debug.Log(ex.Message);

			BuglyAgent.ReportException (ex, this.name);

		}

		

	}

	

	/// <summary>
	/// Clears the static Instance and Common.NowWin after the base cleanup.
	/// </summary>
	public override void OnDestroy() {
		base.OnDestroy();
		Instance = null;

		Common.NowWin = null;

	}

	

}
