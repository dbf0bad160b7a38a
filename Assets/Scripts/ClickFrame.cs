/*
 * Draws a highlight frame over one referenced control (a button, a sprite or a collider) and
 * forwards clicks on the frame to that control's UIEventListener. Awake removes it while the
 * new-player guide is showing. Start sizes the frame 30 units larger than the target, scales it in
 * from 20 times size, fades it in, and schedules removal after 8.8 seconds. doSomething tries
 * onClick, falls back to onPress(true) if that throws, and then destroys the frame.
 */
using UnityEngine;

public class ClickFrame : MonoBehaviour {

	public UIButton clickBt;
	public UISprite clickSprite;
	public BoxCollider clickBox;
	private UISprite clickFrame;
	private BoxCollider boxCollider;
	// Use this for initialization
	private void Awake() {
		clickFrame = transform.Find("clickFrame").GetComponent<UISprite>();
		boxCollider = transform.Find("clickFrame").GetComponent<BoxCollider>();
		if(NewGuideWin.Instance && NewGuideWin.Instance.isShowNewGuide){
			Destroy (gameObject);
			return;
		}
	}
	void Start () {
		SoundAction.PlayUISound("makeShip");
		UIEventListener.Get(transform.Find("clickFrame").gameObject).onClick = doSomething;
		clickFrame.alpha = 0;
		// Scales from 20 times down to the current scale over one second.
		iTween.ScaleFrom(gameObject, new Vector3(20, 20), 1);
		TweenAlpha.Begin(clickFrame.gameObject, 1, 1, 0);
		int sizeX = 0;
		int sizeY = 0;
		UISprite boxSprite = null;
		if(clickBt != null) {
			boxSprite = clickBt.GetComponent<UISprite>();
			sizeX = boxSprite.width;
			sizeY = boxSprite.height;
			// The +1000 depth keeps the frame drawn above the sprite it outlines; the collider
			// case leaves depth unchanged.
			clickFrame.depth = boxSprite.depth + 1000;
		}
		else if(clickSprite != null) {
			boxSprite = clickSprite.GetComponent<UISprite>();
			sizeX = boxSprite.width;
			sizeY = boxSprite.height;
			clickFrame.depth = boxSprite.depth + 1000;
		}
		else if(clickBox != null) {
			BoxCollider bb = clickBox.GetComponent<BoxCollider>();
			sizeX = (int)bb.size.x;
			sizeY = (int)bb.size.y;
		}
		else {
			Destroy(gameObject);
		}
		// e.g. a 100 by 40 button gives a 130 by 70 frame, and the collider below takes the same
		// size.
		clickFrame.width = sizeX + 30;
		clickFrame.height = sizeY + 30;
		boxCollider.size = new Vector3(clickFrame.width, clickFrame.height, 0);

        // Removes a frame that is never clicked.
        Invoke("timerDestroy", 8.8f);
	}

    private void timerDestroy() {
        Destroy(gameObject);
    }

	//响应点击
	private void doSomething(GameObject go){
		try{
			if(clickBt){
				// Invoking an unset onClick delegate, or reading a missing listener, throws, which
				// sends control to the onPress fallback.
				clickBt.GetComponent<UIEventListener>().onClick(clickBt.gameObject);
				
			}
			else if(clickSprite){
				clickSprite.GetComponent<UIEventListener>().onClick(clickSprite.gameObject);
				
			}
			else if(clickBox){
				clickBox.GetComponent<UIEventListener>().onClick(clickBox.gameObject);
				
			}
			
		}
		catch{
			// If the fallback also throws, the method returns before Destroy, and the 8.8 second
			// timer removes the frame instead.
			try{
				if(clickBt){
					clickBt.GetComponent<UIEventListener>().onPress(clickBt.gameObject, true);
				}
				else if(clickSprite){
					clickSprite.GetComponent<UIEventListener>().onPress(clickSprite.gameObject, true);
				}
				else if(clickBox){
					clickBox.GetComponent<UIEventListener>().onPress(clickBox.gameObject, true);
				}
			}
			catch{return;}
			
		}
		
		
		Destroy (gameObject);
	}
}
