/*
 * Shows a window whose four goto buttons each set Common.autoOpenWin to a target window name,
 * close other windows, open that target and then destroy this window. Instance points at the live
 * window from Awake until OnDestroy, which also clears Common.NowWin.
 */
using UnityEngine;

public class StrongerWin : MonoBehaviour
{
    public static StrongerWin Instance;
    public StrongerWin() { }

    void Awake() {
        Instance = this;
        Common.isTipStronger = false;
    }
    // Use this for initialization
    void Start()
    {

        UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = closeWin;
        UIEventListener.Get(transform.Find("gotoBt1").gameObject).onClick = openWin;
        UIEventListener.Get(transform.Find("gotoBt2").gameObject).onClick = openWin;
        UIEventListener.Get(transform.Find("gotoBt3").gameObject).onClick = openWin;
        UIEventListener.Get(transform.Find("gotoBt4").gameObject).onClick = openWin;

        IncClass.closeAllWin();
    }

    void openWin(GameObject go) {
        IncClass.closeAllWin();
        // The clicked button's name picks the target; any other name leaves Common.autoOpenWin
        // unchanged.
        if (go.name == "gotoBt1") { 
            Common.autoOpenWin = "ScienceWin";
        }
        else if (go.name == "gotoBt2")
        {
            Common.autoOpenWin = "BoxWin";
        }
        else if (go.name == "gotoBt3")
        {
            Common.autoOpenWin = "HeroWin";
        }
        else if (go.name == "gotoBt4")
        {
            Common.autoOpenWin = "StrengthenWin";
        }

        if (Common.autoOpenWin == "ScienceWin")
        {
            // ScienceWin needs the city view, so if CityWin is missing or inactive, SysWin.goCity
            // runs instead of IncClass.autoOpenWin.
            if (CityWin.Instance == null || !CityWin.Instance.isActiveAndEnabled)
            {
                SysWin.Instance.goCity(SysWin.Instance.cityBt.gameObject);
            }
            else {
                IncClass.autoOpenWin();
            }
        }
        else
        {
            IncClass.autoOpenWin();
        }

        // Passing null is fine because closeWin never reads its argument.
        closeWin(null);
    }

    public void requestData(ServerData e)
    {

    }


    public void closeWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Closing resets Common.battleType to 0, and Destroy leads to OnDestroy.
        Common.battleType = 0;
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }



}
