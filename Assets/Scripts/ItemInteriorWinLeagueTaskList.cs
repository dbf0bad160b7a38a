/*
 * A row in the league task list. initData fills the name, progress and countdown, and shows the
 * game-money, league-money and league-honor amounts from goods_list. Any other reward turns on a
 * marker, and the buttons shown depend on the task's state. A running task gets a one-second local
 * countdown that marks it finished and redraws the row. The start button sends a begin-task
 * request. The reward button removes the row, sends a claim request and makes the league task grid
 * reposition.
 */
using UnityEngine;

public class ItemInteriorWinLeagueTaskList : MonoBehaviour
{
	private UILabel countDownNumLab;
	private UISprite taskBarImg;
	private UILabel taskNameLab;
	private UILabel leagueMoneyNumLab;
	private UILabel leagueHonorNumLab;
	private UILabel gameMoneyNumLab;
	private GameObject extraRewardImg;
	private UISprite bg;

	private UIButton startTaskBt;
	private UIButton getRewardBt;
	
	public proto_task_info dataVo;
	public task_config taskConfigVo;
	
	private void Awake()
	{
		countDownNumLab = transform.Find("countDownNumLab").GetComponent<UILabel>();
		taskBarImg = transform.Find("taskBarImg").GetComponent<UISprite>();
		taskNameLab = transform.Find("taskNameLab").GetComponent<UILabel>();
		leagueMoneyNumLab = transform.Find("leagueMoneyNumLab").GetComponent<UILabel>();
		leagueHonorNumLab = transform.Find("leagueHonorNumLab").GetComponent<UILabel>();
		gameMoneyNumLab = transform.Find("gameMoneyNumLab").GetComponent<UILabel>();
		extraRewardImg = transform.Find("extraRewardImg").gameObject;
		startTaskBt = transform.Find("startTaskBt").GetComponent<UIButton>();
		getRewardBt = transform.Find("getRewardBt").GetComponent<UIButton>();
		
		bg = GetComponent<UISprite>();
	}
	
	void Start()
	{
		UIEventListener.Get(startTaskBt.gameObject).onClick = goTask;
		UIEventListener.Get(getRewardBt.gameObject).onClick = rewardGift;
	}
	
	public void initData(proto_task_info __dataVo)
	{
		bool isShow = true;
		dataVo = __dataVo;
		taskConfigVo = task_config.GetObj(dataVo.task_id);
		// The background cycles through five sprites by config Id, e.g. Id 12 gives LeagueTask3.
		bg.spriteName = "LeagueTask" + (taskConfigVo.Id % 5 + 1);
		if (dataVo.is_finish) {
			taskBarImg.fillAmount = 1;
			countDownNumLab.text = "--:--";
		} else {
			taskBarImg.fillAmount = (float)dataVo.now_num / (float)dataVo.need_num;
			countDownNumLab.text = IncClass.secondToTime2(dataVo.need_num - dataVo.now_num);
		}
		taskNameLab.text = IncClass.rankColor(taskConfigVo.StrTitle, dataVo.rank);
		// The amounts reset to 0 so a reused row keeps no earlier numbers, and the loop then
		// overwrites those that are present.
		gameMoneyNumLab.text = "0";
		leagueMoneyNumLab.text = "0";
		leagueHonorNumLab.text = "0";
		extraRewardImg.gameObject.SetActive(false);
		for (int i = 0; i < dataVo.goods_list.Count; i++) {
			proto_goods_info __goodsListVo = dataVo.goods_list[i];
			int goodsID = __goodsListVo.goods_sort_id;
			int goodsNum = __goodsListVo.num;
			// Sort ids 4, 15 and 18 fill the game money, league money and league honor labels, and
			// if one appears twice the last entry wins. Any other sort id only turns on the
			// extra-reward marker.
			if (goodsID == 4) {
				gameMoneyNumLab.text = goodsNum.ToString();
			} else if (goodsID == 15) {
				leagueMoneyNumLab.text = goodsNum.ToString();
			} else if (goodsID == 18) {
				leagueHonorNumLab.text = goodsNum.ToString();
			} else {
				extraRewardImg.gameObject.SetActive(true);
			}
		}
		
		// The countdown and bar show only while running, the start button only before starting,
		// and the reward button only once finished.
		countDownNumLab.gameObject.SetActive(dataVo.now_num > 0 && !dataVo.is_finish);
		taskBarImg.gameObject.SetActive(dataVo.now_num > 0 && !dataVo.is_finish);
		startTaskBt.gameObject.SetActive(dataVo.now_num == 0 && !dataVo.is_finish);
		getRewardBt.gameObject.SetActive(dataVo.is_finish == isShow);
		if (dataVo.now_num > 0 && !dataVo.is_finish) {
			// Cancelling before restarting keeps a second initData call from running two timers.
			CancelInvoke("timer");
			InvokeRepeating("timer", 0f, 1f);
		}
	}
	
	void timer()
	{
		if (dataVo.now_num < dataVo.need_num) {
			dataVo.now_num++;
		} else {
			dataVo.is_finish = true;
			CancelInvoke("timer");
			// Running initData again switches the row to its finished look.
			initData(dataVo);
		}
		taskBarImg.fillAmount = (float)dataVo.now_num / (float)dataVo.need_num;
		countDownNumLab.text = IncClass.secondToTime2(dataVo.need_num - dataVo.now_num);
	}

	void goTask(GameObject go)
	{
		send_build_lib_begion_task _send = new send_build_lib_begion_task();
		_send.task_id = dataVo.task_id;
		Net.send((ushort)ProtoIndexes.S_BUILD_LIB_BEGION_TASK, _send);
	}
	
	void rewardGift(GameObject go)
	{
		DestroyImmediate(gameObject);
        send_build_lib_receive_goods _send = new send_build_lib_receive_goods();
        _send.task_id = dataVo.task_id;
        Net.send((ushort)ProtoIndexes.S_BUILD_LIB_RECEIVE_GOODS, _send);
        // Repositioning the league grid closes the gap left by the removed row.
        InteriorWin.Instance.leagueTaskList.repositionNow = true;
	}
}
