/*
 * Shows a tip label in a window that destroys itself after about 4.5 seconds. Calling show again
 * resets the countdown and restarts the object, so the new tip replaces the one already running.
 * Instance is cleared when the window is destroyed.
 */
using System.Collections;
using UnityEngine;

public class BattleTipWin : MonoBehaviour
{
    UIButton closeBt;
    UILabel infoText;
    Animator movie;
    int _time = 4500;
    public static BattleTipWin Instance;

    void Awake()
    {
        Instance = this;
        movie = GetComponent<Animator>();
        infoText = transform.Find("tipInfo").GetComponentInParent<UILabel>();
    }

    void Start()
    {

    }

    public void show(string __text)
    {
        _time = 4500;
        infoText.text = __text;
        StopAllCoroutines();
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        StopCoroutine("showTimer");
        StartCoroutine("showTimer");
    }

    IEnumerator showTimer()
    {
        while (_time > 0)
        {
            // The countdown drops 500 per half-second wait, so a value of 4500 gives nine waits
            // before the window is destroyed.
            _time -= 500;
            yield return new WaitForSeconds(0.5f);
        }
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
