/*
 * Base behaviour for pop-up UI windows built on NGUI panels. Awake finds optional children by name
 * ("closeBt", "helpBt", "clickBox"), wires their clicks, and hides the panel. Start scales the
 * window to Common.mapSize, fades it in, hides the city build list, and refreshes unlock and
 * red-point state. closeWin scales the window up and fades it out, then destroys it, and OnDestroy
 * may unload unused assets. Subclass overrides should call the base methods, because closeWin and
 * clickCloseWin rely on mainPanel and closeBt set in Awake.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour{
	protected GameObject closeBt;
	protected UIPanel mainPanel;
	private UISprite clickBox;
	private float _closeTime;
	
	private TweenAlpha openMovie;
	
	public virtual void Awake(){	
		mainPanel=GetComponent<UIPanel>(); 	
		mainPanel.clipping=UIDrawCall.Clipping.None;
		if(transform.Find("closeBt")!=null){
			closeBt=transform.Find("closeBt").gameObject;
			UIEventListener.Get (closeBt.gameObject).onClick = clickCloseWin;
		}
		if(transform.Find("helpBt")!=null){
			UIEventListener.Get (transform.Find("helpBt").gameObject).onClick = showHelp;
		}
		if(transform.Find("clickBox")!=null){
			clickBox=transform.Find("clickBox").GetComponent<UISprite>();
			clickBox.autoResizeBoxCollider=true;
			// The sprite is stretched to 3000 by 3000, and its box collider resizes with it, so it
			// covers a wide area behind the window.
			clickBox.width=3000;
			clickBox.height=3000;
		}
		// The panel starts fully transparent and only becomes visible through the fade-in tween
		// started in Start.
		mainPanel.alpha=0;
		_closeTime=0.6f;
	}	
	
	public virtual void Start(){
		transform.localScale=new Vector3(Common.mapSize,Common.mapSize,Common.mapSize);
		
		// The fade-in tween is kept so closeWin can destroy it, which stops it from still raising
		// alpha while the window fades out.
		openMovie=TweenAlpha.Begin (gameObject, 0.3f, 1f, 0);
		if(CityWin.Instance && name!="MapTipWin")
			CityWin.Instance.hideBuildButtonList(null);
		//检测解锁功能
		IncClass.getUnlockFunList();
		IncClass.refreshRedPoint();
	}
	
	protected void showHelp(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		Main.Instance.OpenWindow("HelpWin");
		HelpWin.Instance.winName=name;
	}
	
	protected void clickCloseWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	
	public virtual void closeWin(){
		_closeTime=0.2f;
		// A very high depth draws the closing window above other panels while it animates.
		mainPanel.depth=99999;
		iTween.Stop(gameObject);
		if(openMovie)
			Destroy(openMovie);
		iTween.ScaleTo(gameObject, iTween.Hash("x",2f,"y",2f,"time",_closeTime));
		TweenAlpha.Begin (gameObject, _closeTime-0.6f, 0f, 0);
		// The delay equals _closeTime, which is 0.2 seconds here, the same as the scale tween, so
		// OnDestroy runs after the animation.
		Destroy(gameObject, _closeTime);
	}
	
	public virtual void OnDestroy(){
		bool pad=false;
		// pad becomes true only on the iOS player for the listed device model identifiers. The
		// Android branch is empty, so pad stays false on every other platform.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {//pad省内存
			string deviceModel=SystemInfo.deviceModel;
			pad = deviceModel.Equals("iPad3,1")||deviceModel.Equals("iPad3,2")||
				deviceModel.Equals("iPad3,3")||deviceModel.Equals("iPad3,4")||
				deviceModel.Equals("iPad3,5")||deviceModel.Equals("iPad3,6")||
				deviceModel.Equals("iPad4,1")||deviceModel.Equals("iPad4,2")||
				deviceModel.Equals("iPad4,3")||deviceModel.Equals("iPad4,4")||
				deviceModel.Equals("iPad4,5")||deviceModel.Equals("iPad4,6")||
				deviceModel.Equals("iPad4,7")||deviceModel.Equals("iPad4,8")||
				deviceModel.Equals("iPad4,9")||deviceModel.Equals("iPhone6,1")||deviceModel.Equals("iPhone6,2");
		}else if(Application.platform == RuntimePlatform.Android){
		}
		
		if(pad){
			Resources.UnloadUnusedAssets();
		}
	}
	
}
