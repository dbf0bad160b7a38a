/*
 * A row in the interior window's personal task list, showing one timed task's rank, name,
 * duration, progress and buttons. initData reads the task and its task_config and decides which
 * controls show. For a running task it starts a one-second timer that advances now_num locally
 * until need_num, then marks the task finished and redraws the row. Clicks ask InteriorWin to show
 * the reward info. The start and reward buttons send network requests, and claiming a reward
 * removes the row and refreshes the list count.
 */
using UnityEngine;

public class ItemInteriorWinInteriorTaskList : MonoBehaviour
{
	private UILabel countDownNumLab;
	private UISprite taskBarImg;
	private UILabel taskNameLab;
	private GameObject extraRewardImg;
	private GameObject chooseImg;
	private UISprite rankImg;
	private UIButton startTaskBt;
	private UIButton getRewardBt;
	private UILabel needNumLab;
	
	public proto_task_info dataVo;
	public task_config taskConfigVo;
	
	private void Awake()
	{
		chooseImg = transform.Find("chooseImg").gameObject;
		taskBarImg = transform.Find("taskBarImg").GetComponent<UISprite>();
		countDownNumLab = taskBarImg.transform.Find("countDownNumLab").GetComponent<UILabel>();
		taskNameLab = transform.Find("taskNameLab").GetComponent<UILabel>();
		rankImg = transform.Find("rankImg").GetComponent<UISprite>();
		extraRewardImg = transform.Find("extraRewardImg").gameObject;
		needNumLab = transform.Find("needNumLab").GetComponent<UILabel>();
		startTaskBt = transform.Find("startTaskBt").GetComponent<UIButton>();
		getRewardBt = transform.Find("getRewardBt").GetComponent<UIButton>();
		
		// All three stay hidden until initData decides which ones apply.
		chooseImg.gameObject.SetActive(false);
		startTaskBt.gameObject.SetActive(false);
		getRewardBt.gameObject.SetActive(false);
	}
	
	void Start()
	{
		UIEventListener.Get(gameObject).onClick = clickItem;
		UIEventListener.Get(startTaskBt.gameObject).onClick = goTask;
		UIEventListener.Get(getRewardBt.gameObject).onClick = rewardGift;
	}

	public void initData(proto_task_info __dataVo)
	{
		bool isShow = true;
		dataVo = __dataVo;
		taskConfigVo = task_config.GetObj(dataVo.task_id);
		// now_num is zero before the task starts, so only then do the start button and the
		// full-duration label show.
		startTaskBt.gameObject.SetActive(dataVo.now_num == 0);
		getRewardBt.gameObject.SetActive(dataVo.is_finish == isShow);
		needNumLab.text = IncClass.secondToTime2(dataVo.need_num);
		needNumLab.gameObject.SetActive(dataVo.now_num == 0);
		rankImg.spriteName = "TaskRank" + dataVo.rank;
		if (dataVo.is_finish) {
			taskBarImg.gameObject.SetActive(false);
			taskBarImg.fillAmount = 1;
			countDownNumLab.text = "--:--";
		} else {
			// The progress bar shows only while the task is running, with now_num strictly between
			// 0 and need_num.
			taskBarImg.gameObject.SetActive(dataVo.now_num > 0 && dataVo.now_num < dataVo.need_num);
			taskBarImg.fillAmount = (float)dataVo.now_num / (float)dataVo.need_num;
			// E.g. need_num 600 and now_num 150 give a bar at 0.25 and a countdown of the
			// remaining 450 seconds, formatted by secondToTime2.
			countDownNumLab.text = IncClass.secondToTime2(dataVo.need_num - dataVo.now_num);
		}
		taskNameLab.text = IncClass.rankColor(taskConfigVo.StrTitle, dataVo.rank);
		// The extra-reward marker shows if any entry in goods_list has a non-zero goods_id.
		extraRewardImg.gameObject.SetActive(dataVo.goods_list.Find(n => n.goods_id != 0) != null);

		if (dataVo.is_finish) {
			// Finished tasks move to the top of the list.
			transform.SetAsFirstSibling();
		} else if (dataVo.now_num > 0) {
			// Cancelling first stops repeated initData calls from stacking timers.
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
			// Redrawing through initData shows the finished state, and since is_finish is now true
			// the timer is not restarted.
			initData(dataVo);
		}
		taskBarImg.fillAmount = (float)dataVo.now_num / (float)dataVo.need_num;
		countDownNumLab.text = IncClass.secondToTime2(dataVo.need_num - dataVo.now_num);
	}
	
	void clickItem(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		InteriorWin.Instance.showRewarInfo(this);
	}
	
	public void choose(bool __isChoose)
	{
		chooseImg.gameObject.SetActive(__isChoose);
	}
	
	void goTask(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		InteriorWin.Instance.showRewarInfo(this);
		send_build_lib_begion_task _send = new send_build_lib_begion_task();
		_send.task_id = dataVo.task_id;
		Net.send((ushort)ProtoIndexes.S_BUILD_LIB_BEGION_TASK, _send);
	}
	
	void rewardGift(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		send_build_lib_receive_goods _send = new send_build_lib_receive_goods();
		_send.task_id = dataVo.task_id;
		Net.send((ushort)ProtoIndexes.S_BUILD_LIB_RECEIVE_GOODS, _send);
		// The row is destroyed immediately rather than at the end of the frame, so childCount
		// below already leaves it out.
		DestroyImmediate(gameObject); 
		InteriorWin.Instance.interiorList.repositionNow = true;
		if (InteriorWin.Instance.interiorList.transform.childCount > 0) {
			// The new first row, if there is one, becomes the row whose reward info is shown.
			InteriorWin.Instance.showRewarInfo(InteriorWin.Instance.interiorList.transform.GetChild(0).GetComponent<ItemInteriorWinInteriorTaskList>());
		}
		// The task count label becomes the number of remaining rows over _maxTaskNum.
		InteriorWin.Instance.taskNumLab.text = InteriorWin.Instance.interiorList.transform.childCount + "/" + InteriorWin.Instance._maxTaskNum;
	}
}
