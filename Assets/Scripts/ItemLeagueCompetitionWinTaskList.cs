/*
 * Shows one task row using the task's config for background and title and the server data for its
 * active count; clicking the row plays a sound and hands the row to the competition window to show
 * details.
 */
using UnityEngine;

public class ItemLeagueCompetitionWinTaskList : MonoBehaviour
{
	UISprite pic;
	UILabel integralNumLab;
	UILabel titleLab;
	public proto_task_info dataVo;
	public task_config taskConfigVo;

	void Awake ()
	{
		pic = transform.Find ("taskBg").GetComponent<UISprite> ();
		integralNumLab = transform.Find ("integralNumLab").GetComponent <UILabel> ();
		titleLab = transform.Find ("titleLab").GetComponent <UILabel> ();
		// The handler sits on the row's own object, so the whole row is clickable.
		UIEventListener.Get (this.gameObject).onClick = showTaskInfo;
	}

	public void initData (proto_task_info __dataVo)
	{
		dataVo = __dataVo;
		taskConfigVo = task_config.GetObj (dataVo.task_id);
		pic.spriteName = taskConfigVo.TaskBg;
		integralNumLab.text = dataVo.active_num.ToString ();
		titleLab.text = taskConfigVo.StrTitle;
	}

	void showTaskInfo (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");
		// Passing the row itself lets the window read its public dataVo and taskConfigVo.
		LeagueCompetitionWin.Instance.showTaskInfo (this);
	}
}
