/*
 * Shows one saved map position in the position list. initData displays the record's label, grid
 * coordinates and icon. Clicking the row moves the map there, and share puts a position tag into
 * chat and opens the chat window. Edit hands this row to the list window's edit box, and delete
 * sends a delete request and removes the row.
 */
using UnityEngine;

public class ItemPositionListWinPositionList : MonoBehaviour
{
	private UILabel positionNameLab;
	private UILabel positionNumLab;
	
	private UISprite positionIcon;
	private UIButton shareBt;
	private UIButton editBt;
	private UIButton delBt;
	public proto_record_posi_info dataVo;
	
	void Awake ()
	{
		positionNameLab = transform.Find ("positionNameLab").GetComponent<UILabel> ();
		positionNumLab = transform.Find ("positionNumLab").GetComponent<UILabel> ();
		positionIcon = transform.Find ("positionIcon").GetComponent<UISprite> ();
		shareBt = transform.Find ("shareBt").GetComponent<UIButton> ();
		editBt = transform.Find ("editBt").GetComponent<UIButton> ();
		delBt = transform.Find ("delBt").GetComponent<UIButton> ();

		UIEventListener.Get (gameObject).onClick = goMove;
		
		UIEventListener.Get (shareBt.gameObject).onClick = doShare;
		UIEventListener.Get (editBt.gameObject).onClick = doEdit;
		UIEventListener.Get (delBt.gameObject).onClick = doDel;
	}

	public void initData (proto_record_posi_info __dataVo)
	{
		dataVo = __dataVo;

		positionNameLab.text = dataVo.info;
		positionNumLab.text = dataVo.x + "," + dataVo.y;
		// The icon sprite name is "PositionIcon" plus the record's icon number, so icon 2 uses
		// PositionIcon2.
		positionIcon.spriteName = "PositionIcon" + dataVo.icon;
	}
	
	void goMove (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// Stored grid cells are multiplied by 200 to get map units; (3,7) becomes (600,1400).
		IncClass.gotoMoveToMap (dataVo.map_area_id, dataVo.x * 200, dataVo.y * 200);
	}

	void doShare (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// Example: area 2, x 3, y 7 gives "<ls>[2,3,7]<le>". The chat window opens before the list
		// window closes.
		Common.chatInfo = "<ls>[" + dataVo.map_area_id + "," + dataVo.x + "," + dataVo.y + "]<le>";
		Main.Instance.OpenWindow ("ChatWin");
		PositionListWin.Instance.closeWin ();
	}

	void doEdit (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		PositionListWin.Instance.showEditBox (this);
	}

	void doDel (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		// The request sets both flags true and fills only the area and coordinates, which are what
		// identify the record.
		send_edit_record_posi send = new send_edit_record_posi ();
		send.is_del = true;
		send.is_edit = true;
		send.record_posi_info = new proto_record_posi_info ();
		send.record_posi_info.map_area_id = dataVo.map_area_id;
		send.record_posi_info.x = dataVo.x;
		send.record_posi_info.y = dataVo.y;
		Net.send (16501, send);

		// The row is destroyed without waiting for a reply, and repositionNow makes the grid lay
		// out the remaining rows again.
		Destroy (gameObject);
		PositionListWin.Instance.positionList.repositionNow = true;
	}
}
