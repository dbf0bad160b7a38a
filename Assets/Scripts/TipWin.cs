/*
 * Single-button message window: show sets the text, and the confirm button destroys the window,
 * clearing Instance.
 */
using UnityEngine;

public class TipWin : MonoBehaviour
{

	UIButton closeBt;
	UILabel infoText;
	public static TipWin Instance;
	// Use this for initialization
	void  Awake()
	{
		// GetComponentInParent also checks the found child itself, so the widget may sit on it or
		// above it.
		closeBt 		= transform.Find("confirmBt").GetComponentInParent<UIButton>();
		infoText 		= transform.Find("tipInfo").GetComponentInParent<UILabel>();
		
		UIEventListener.Get(closeBt.gameObject).onClick 		= close;
		Instance = this;
	}
	void Start()
	{
		
	}
	
	public void show(string __text)
	{
		infoText.text		= __text;
	}

	public void close(GameObject obj)
	{
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
            Instance = null;
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
