/*
 * Shows a new item's name and large texture and plays a sound. Closing is allowed only after 2
 * seconds, when the click tip appears. When destroyed, it takes the first queued "name|pic|level"
 * entry from Common.newRigList and shows it through IncClass.showNewItemWin, so queued items
 * appear one after another.
 */
using System;
using UnityEngine;

public class NewItemWin : MonoBehaviour
{
    private GameObject clickTip;

    public static NewItemWin Instance;
    private bool _isAllowClose;

    private void Awake()
    {
        Instance = this;
        clickTip = transform.Find("clickTip").gameObject;
        clickTip.gameObject.SetActive(false);
    }

    private void Start()
    {
        UIEventListener.Get(transform.Find("clickBox").gameObject).onClick = clickCloseWin;
    }

    public void showMovie(string __name, string __pic, int __rigLvNum)
    {
        UILabel rigName = transform.Find("rigName").GetComponent<UILabel>();
        UITexture rigBigImg = transform.Find("rigBigImg").GetComponent<UITexture>();
        rigName.text = __name;
        rigBigImg.mainTexture = (Texture2D)Resources.Load(__pic);
        SoundAction.PlayUISound("cardRigBox");
        // After 2 seconds, timer sets _isAllowClose and shows the tip.
        Invoke("timer",2);
    }
    void timer()
    {
        _isAllowClose = true;
        clickTip.gameObject.SetActive(true);
    }
    public void requestData(ServerData e)
    {
    }

    /// <summary>
    /// 点击关闭菜单
    /// </summary>
    private void clickCloseWin(GameObject go)
    {
        // Early clicks are blocked only when new_step is 0. While a guide step is active, a click
        // closes the window at once.
        if (!_isAllowClose&&Common.userVo.new_step==0)
        {
            return;
        }
        SoundAction.PlayUISound("buttonAll");
        closeWin();
        // Outside a guide, a pending RigFactoryWin heroId triggers a confirm dialog (text 664)
        // that leads to the hero window. The id is then reset so the dialog is not offered again.
        if (Common.userVo.new_step == 0 && RigFactoryWin.Instance && RigFactoryWin.Instance.heroId > 0)
        {
            IncClass.confirmWin(IncClass.Inter(664), IncClass.openHeroWin, RigFactoryWin.Instance.heroId);
            RigFactoryWin.Instance.heroId = 0;
        }
    }

    public void closeWin()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
        //战服升级提示
        try
        {
            // If an entry has fewer than three fields or a non-numeric level, the exception is
            // swallowed before RemoveAt, so that entry stays at the head of the list.
            if (Common.newRigList.Count > 0)
            {
                string[] tempArr = Common.newRigList[0].Split('|');
                IncClass.showNewItemWin(tempArr[0], tempArr[1], int.Parse(tempArr[2]));
                Common.newRigList.RemoveAt(0);
            }
        }
        catch { }
    }
}
