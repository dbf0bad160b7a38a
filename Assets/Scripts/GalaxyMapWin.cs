/*
 * Galaxy map window that hides SysWin while it is open and shows it again on close. A button
 * replaces this window with WorldMapWin. Both buttons act only on press-down, and the window holds
 * itself in the static Instance until it is destroyed.
 */
using UnityEngine;

public class GalaxyMapWin : MonoBehaviour
{
    UIButton worldMapBt;
    public static GalaxyMapWin Instance;

    void Awake()
    {
        Instance = this;
        worldMapBt = transform.Find("worldMapBt").GetComponent<UIButton>();
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(transform.Find("closeBt").gameObject).onPress = clickCloseWin;
        UIEventListener.Get(worldMapBt.gameObject).onPress = openWorldMapWin;

        SysWin.Instance.gameObject.SetActive(false);
    }

    /// <summary>
    /// Destroys this window directly instead of calling closeWin, so SysWin stays hidden when
    /// switching to the world map.
    /// </summary>
    void openWorldMapWin(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");

        Main.Instance.OpenWindow("WorldMapWin");

        Destroy(this.gameObject);
    }

    public void requestData(ServerData e)
    { }

    void clickCloseWin(GameObject go, bool s)
    {
        if (!s) return;
        SoundAction.PlayUISound("buttonAll");
        closeWin();
    }

    public void closeWin()
    {
        Destroy(this.gameObject);

        SysWin.Instance.gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        Instance = null;
        Common.NowWin = null;
    }
}
