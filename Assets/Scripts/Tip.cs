/*
 * Shows a shared confirm dialog built from the Confirm prefab, keeping at most one copy through
 * the static Instance and reusing it on later Open calls. The two-argument Open stores a callback
 * in clickFun for the confirm button. The one-argument Open shows and wires only the cancel
 * button. Close destroys the dialog and clears Instance, and OnDestroy clears it too.
 */
using System;
using UnityEngine;

public class Tip : MonoBehaviour
{
    public delegate void BtnClick(GameObject go);
    public static UIButton confirmBtn;
    public static UIButton cancelBtn;
    public static BtnClick clickFun;
    public static Tip Instance;
    //语言表 id，给 IncClass.Inter 用
    public const int _508 = 508;
    public const int _765 = 765;
    public const int _766 = 766;
    public const int _857 = 857;
    public const int _1018 = 1018;
    public const int _1603 = 1603;
    public const int _1606 = 1606;
    private void Start()
    {
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public static Tip Open(string text, BtnClick click)
    {
        // The callback is stored before the instance check, so a reopened dialog runs the newest
        // one. Confirm only calls it and leaves the dialog open.
        clickFun = click;
        if (Instance == null)
        {
            GameObject tip = Resources.Load("Confirm") as GameObject;
            GameObject tmp = UnityEngine.Object.Instantiate(tip) as GameObject;
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Vector3.one;
            Instance = tmp.GetComponent<Tip>();
        }
        UIEventListener.Get(cancelBtn.gameObject).onClick = Close;
        UIEventListener.Get(confirmBtn.gameObject).onClick = Confirm;
        return Instance;
    }

    public static Tip Open(string text)
    {
        if (Instance == null)
        {
            GameObject tip = Resources.Load("Confirm") as GameObject;
            GameObject tmp = UnityEngine.Object.Instantiate(tip) as GameObject;
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Vector3.one;
            Instance = tmp.GetComponent<Tip>();
        }

        cancelBtn.gameObject.SetActive(true);

        UIEventListener.Get(cancelBtn.gameObject).onClick = Close;

        return Instance;
    }

    public static void Confirm(GameObject go)
    {
        clickFun(go);
    }

    public static void Close(GameObject obj)
    {
        if (Instance != null)
        {
            UnityEngine.Object.Destroy(Instance.gameObject);
            Instance = null;
        }
    }
}
