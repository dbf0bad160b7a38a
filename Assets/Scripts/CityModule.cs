/*
 * Registers itself as CityModule.Instance on Awake and, on Start, refreshes the city and system
 * windows if they already exist, or asks Main to open them.
 */
using UnityEngine;

/// <summary>
/// 星系模块
/// </summary>
public class CityModule : MonoBehaviour
{

    public static CityModule Instance;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        if (CityWin.Instance)
        {
            CityWin.Instance.initData();
        }
        else
        {
            Main.Instance.OpenWindow("CityWin");
        }

        if (SysWin.Instance)
        {
            SysWin.Instance.initData();
            SysWin.Instance.showHideButton("City");
        }
        else
        {
            Main.Instance.OpenWindow("SysWin");
        }

       
    }

}
