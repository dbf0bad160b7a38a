/*
 * Timed text popup: show sets the text and restarts a countdown that destroys the object after
 * about three seconds; reShow only swaps the text and leaves the timer running.
 */
using UnityEngine;
using System.Collections;

public class WordTipWin : MonoBehaviour
{

	UIButton closeBt;
    UILabel infoText;
    Animator movie;
	public static WordTipWin Instance;
    public int _time = 3000;
	// Use this for initialization
	void  Awake()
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
        _time = 3000;
        infoText.text		= __text;
        gameObject.SetActive(false);
        gameObject.SetActive(true);

        StopCoroutine("showTimer");
        StartCoroutine("showTimer");

    }
    public void reShow(string __text)
    {
        infoText.text = __text;
        
    }
    IEnumerator showTimer()
    {
        // 3000 ms counted down in 500 ms steps gives six waits of 0.5 s. Because show resets
        // _time, each call starts the full delay over.
        while (_time > 0)
        {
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
