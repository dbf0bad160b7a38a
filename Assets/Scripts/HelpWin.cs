/*
 * Help window that looks up winName in the help config list on Start and shows the matching text,
 * or closes itself if no entry matches. winName therefore has to be set before Start runs. On
 * destroy it clears Common.NowWin rather than Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpWin : MonoBehaviour
{
    UILabel infoLab;
    public static HelpWin Instance;
    public string winName = string.Empty;
    void Awake()
    {
        Instance = this;
        infoLab = transform.Find("cutBox/infoLab").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
    }


    void Start()
    {
        List<help_win_config> list = help_win_config.GetList(false);
        help_win_config itemCofig = list.Find(n => n.Win_Name == winName);
        if (itemCofig != null)
        {
            infoLab.text = itemCofig.Help_Info;
        }
        else
        {
            closeWin();
        }
    }
    #region 关闭按扭
    void clickCloseWin(GameObject go)
    {
        SoundAction.PlayUISound ("buttonAll");
        closeWin ();
    }
    #endregion

    public void closeWin()
    {
		Destroy(this.gameObject);
	}
	void OnDestroy()
	{
        Common.NowWin = null;
	}
}
