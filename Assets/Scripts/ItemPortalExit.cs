/*
 * Clicking the object plays a button sound and shows a localized tip dialog.
 */
using UnityEngine;

public class ItemPortalExit : MonoBehaviour
{
	void Awake ()
	{
		UIEventListener.Get (gameObject).onClick = showTips;
	}

	void showTips (GameObject go)
	{
		SoundAction.PlayUISound ("buttonAll");

		IncClass.tipTalkWin (1561);
	}
}
