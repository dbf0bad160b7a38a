/*
 * Lists exploration areas, shows the planets of the selected area and claims an area's reward.
 * Start sends 11700, and its reply rebuilds the area grid and selects the first area.
 * chooseAreaItem redraws the name, progress bar, reward button and planet grid for the current
 * selection. Claiming sends 11702, and a successful reply triggers an 11703 request for one
 * planet. That reply is merged into the selected area's data before the selection is redrawn, so
 * nowChooseAreaItem is the shared state every step reads.
 */
using System;
using UnityEngine;

public class StarExplorationWin : BaseUI
{
	private UIButton rewardBt;
	private UIGrid starList;
	private UIGrid starInfoList;

	public static StarExplorationWin Instance;

	/// <summary>
	/// Currently selected area; it stays null until the first area list arrives, and while it is
	/// null the reward button does nothing.
	/// </summary>
	private ItemStarExplorationWinStarList nowChooseAreaItem;

	public override void Awake()
	{
		base.Awake();
		StarExplorationWin.Instance = this;
		this.rewardBt = base.transform.Find("rewardBt").GetComponent<UIButton>();
		this.starList = base.transform.Find("starListBox/starGridBox/starList").GetComponent<UIGrid>();
		this.starInfoList = base.transform.Find("starInfoListBox/starInfoGridBox/starInfoList").GetComponent<UIGrid>();
	}

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(this.rewardBt.gameObject).onClick = new UIEventListener.VoidDelegate(this.sendRewardArea);
		Net.send(11700);
	}

	public void recoverAllowHeroNum()
	{
	}

	private void sendRewardArea(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		if (this.nowChooseAreaItem == null)
		{
			return;
		}
		// The button is disabled, the received mark is shown and is_receive is set locally before
		// the server answers, so the area item is redrawn as claimed right away.
		this.rewardBt.isEnabled = false;
		this.rewardBt.transform.Find("getImg").gameObject.SetActive(true);
		send_receive_explore send_receive_explore = new send_receive_explore();
		send_receive_explore.area_id = this.nowChooseAreaItem.dataVo.area_id;
		Net.send(11702, send_receive_explore);
		this.nowChooseAreaItem.dataVo.is_receive = true;
		this.nowChooseAreaItem.initData(this.nowChooseAreaItem.dataVo);
	}

	/// <summary>
	/// Headers 11700, 11702 and 11703 go to their own handlers and anything else goes to the shared
	/// result handler; exceptions from the handlers are logged and reported.
	/// </summary>
	public void requestData(ServerData e)
	{
		ushort headData = e.HeadData;
		object result = Net.recv(headData, e._data);
		try
		{
			ushort num = headData;
			if (num != 11700)
			{
				if (num != 11702)
				{
					if (num != 11703)
					{
						IncClass.getResult(result);
					}
					else
					{
						this.refreshPlanetInfo(result);
					}
				}
				else
				{
					this.rewardBack(result);
				}
			}
			else
			{
				this.getAreaList(result);
			}
		}
		catch (Exception ex)
		{
			Debug.Log(ex.Message);
			BuglyAgent.ReportException(ex, base.name);
		}
	}

	private void rewardBack(object obj)
	{
		recv_receive_explore recv_receive_explore = (recv_receive_explore)obj;
		if (IncClass.getBackResult(recv_receive_explore.result))
		{
			send_get_explore_planet_info send_get_explore_planet_info = new send_get_explore_planet_info();
			send_get_explore_planet_info.planet_id = recv_receive_explore.planet_id;
			Net.send(11703, send_get_explore_planet_info);
		}
	}

	private void refreshPlanetInfo(object obj)
	{
		// Does nothing without a selection. The reply's planet is looked up by planet_id in the
		// selected area's list and its fields are copied over in place, so both the area item and
		// the planet grid are rebuilt from the updated list.
		recv_get_explore_planet_info recv_get_explore_planet_info = (recv_get_explore_planet_info)obj;
		if (this.nowChooseAreaItem)
		{
			proto_explore_planet_info proto_explore_planet_info = this.nowChooseAreaItem.dataVo.explore_info_list.Find((proto_explore_planet_info n) => n.planet_id == recv_get_explore_planet_info.explore_planet_info.planet_id);
			proto_explore_planet_info.last_time = recv_get_explore_planet_info.explore_planet_info.last_time;
			proto_explore_planet_info.is_receive = recv_get_explore_planet_info.explore_planet_info.is_receive;
			proto_explore_planet_info.max_num = recv_get_explore_planet_info.explore_planet_info.max_num;
			proto_explore_planet_info.now_num = recv_get_explore_planet_info.explore_planet_info.now_num;
			proto_explore_planet_info.power = recv_get_explore_planet_info.explore_planet_info.power;
			proto_explore_planet_info.power_max = recv_get_explore_planet_info.explore_planet_info.power_max;
			proto_explore_planet_info.time = recv_get_explore_planet_info.explore_planet_info.time;
			proto_explore_planet_info.mission_type = recv_get_explore_planet_info.explore_planet_info.mission_type;
			this.nowChooseAreaItem.initData(this.nowChooseAreaItem.dataVo);
			this.chooseAreaItem(this.nowChooseAreaItem);
		}
	}

	private void getAreaList(object obj)
	{
		recv_get_explore_info recv_get_explore_info = (recv_get_explore_info)obj;
		// DestroyImmediate is needed because the loop re-reads childCount; a deferred Destroy
		// would leave the count unchanged and the loop would never exit.
		while (this.starList.transform.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(this.starList.transform.GetChild(0).gameObject);
		}
		GameObject original = LoadRes.loadRes("ItemStarExplorationWinStarList");
		for (int i = 0; i < recv_get_explore_info.area_list.Count; i++)
		{
			ItemStarExplorationWinStarList itemStarExplorationWinStarList = NGUITools.AddChild(this.starList.gameObject, original).AddComponent<ItemStarExplorationWinStarList>();
			itemStarExplorationWinStarList.initData(recv_get_explore_info.area_list[i]);
			// Only the first area is auto-selected, which also builds its planet grid.
			if (i == 0)
			{
				this.chooseAreaItem(itemStarExplorationWinStarList);
			}
		}
		this.starList.repositionNow = true;
	}

	public void chooseAreaItem(ItemStarExplorationWinStarList __item)
	{
		bool flag = true;
		// The previous item is deselected before the new one is marked, so only one area shows as
		// chosen at a time.
		if (this.nowChooseAreaItem)
		{
			this.nowChooseAreaItem.choose(false);
		}
		this.nowChooseAreaItem = __item;
		this.nowChooseAreaItem.choose(true);
		base.transform.Find("nameLab").GetComponent<UILabel>().text = this.nowChooseAreaItem.mapAreaConfigVo.Name;
		// The reward button is enabled only at full progress: proNum 0.75 leaves it disabled and
		// labels the bar "75.0%", while 1 enables it. getImg shows whenever the area is already
		// received.
		this.rewardBt.isEnabled = (this.nowChooseAreaItem.proNum >= 1f);
		this.rewardBt.transform.Find("getImg").gameObject.SetActive(this.nowChooseAreaItem.dataVo.is_receive == flag);
		base.transform.Find("explorationImg").GetComponent<UISprite>().fillAmount = this.nowChooseAreaItem.proNum;
		base.transform.Find("explorationImg/numLab").GetComponent<UILabel>().text = (this.nowChooseAreaItem.proNum * 100f).ToString("f1") + "%";
		GameObject original = LoadRes.loadRes("ItemStarExplorationWinStarInfoList");
		while (this.starInfoList.transform.childCount > 0)
		{
			UnityEngine.Object.DestroyImmediate(this.starInfoList.transform.GetChild(0).gameObject);
		}
		for (int i = 0; i < this.nowChooseAreaItem.dataVo.explore_info_list.Count; i++)
		{
			proto_explore_planet_info proto_explore_planet_info = this.nowChooseAreaItem.dataVo.explore_info_list[i];
			ItemStarExplorationWinStarInfoList itemStarExplorationWinStarInfoList = NGUITools.AddChild(this.starInfoList.gameObject, original).AddComponent<ItemStarExplorationWinStarInfoList>();
			itemStarExplorationWinStarInfoList.initData(proto_explore_planet_info);
		}
		this.starInfoList.repositionNow = true;
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		StarExplorationWin.Instance = null;
		Common.NowWin = null;
	}
}
