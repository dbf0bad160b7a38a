/*
 * Lists one legion task type by the title from task_config for its task_id; a click plays a sound
 * and reports the item to WorldTaskWin.Instance, and choose switches the button between its chosen
 * and plain sprites.
 */
using UnityEngine;

/// <summary>
/// 军团任务类型列表item脚本.
/// </summary>
public class ItemWorldTaskWinTypeList : MonoBehaviour
{
	UILabel nameLab;

	UIButton thisBt;
	public proto_task_info dataVo;
	public task_config taskConfigVo;

	void Awake()
	{
		nameLab = transform.Find("nameLab").GetComponent<UILabel>();
		thisBt = GetComponent<UIButton>();
		UIEventListener.Get(gameObject).onClick = clickChoose;
	}

	public void initData(proto_task_info __dataVo)
	{
		dataVo = __dataVo;
		taskConfigVo = task_config.GetObj(dataVo.task_id);
		nameLab.text = taskConfigVo.StrTitle;
	}

	void clickChoose(GameObject go)
	{
		SoundAction.PlayUISound("buttonAll");
		WorldTaskWin.Instance.chooseTypeItem(this);
	}

	public void choose(bool __isChoose)
	{
		thisBt.normalSprite = __isChoose ? "ChooseList1" : "ChooseList0";
	}
}
