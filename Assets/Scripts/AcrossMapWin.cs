/*
 * Mini-map for the map shown by AcrossWin. Start sends request 16006 and derives scale factors
 * from the marker box size over AcrossWin.Instance's map size, then places the player marker. The
 * reply reaches getMapInfo through requestData, which adds one point per fort and picks its sprite
 * by whether the fort's guild is the player's league. Clicking the box moves the view marker and
 * tells AcrossWin where to move.
 */
using UnityEngine;



public class AcrossMapWin : MonoBehaviour {


	GameObject myPlace;

	UISprite mapPointBox;
	UISprite miniMapImg;//迷你地图跟随

	public static AcrossMapWin Instance = null;


	float _scaleX = 1.0f;
	float _scaleY = 1.0f;


	void Awake(){
		Instance = this;
		mapPointBox = transform.Find("mapPointBox").GetComponent<UISprite>();
		myPlace = mapPointBox.transform.Find("myPlace").gameObject;
		miniMapImg = mapPointBox.transform.Find("miniMapImg").GetComponent<UISprite>();
	}


	// Use this for initialization
	void Start () {

		UIEventListener.Get(transform.Find("closeBt").gameObject).onClick = clickCloseWin;
		UIEventListener.Get(transform.Find("clickBox").gameObject).onClick = clickCloseWin;

		UIEventListener.Get(mapPointBox.gameObject).onClick = moveMap;
		
		Net.send (16006);

		// Example: a box 400 wide over a map 2000 wide gives _scaleX 0.2, so map x 500 is drawn at
		// local x 100.
		_scaleX = (float)mapPointBox.width / AcrossWin.Instance.mapWidth;
		_scaleY = (float)mapPointBox.height / AcrossWin.Instance.mapHeight;

		myPlace.transform.localPosition = new Vector3(AcrossWin.Instance.myNowMapX * (_scaleX),AcrossWin.Instance.myNowMapY * _scaleY , 0);
		miniMapImg.transform.localPosition = myPlace.transform.localPosition;
	}


	void moveMap(GameObject go){
		if(AcrossWin.Instance != null){

			// Converts the world-space point of the last UI hit into the box's local space, the
			// same space the markers use.
			Vector2 v2 = mapPointBox.cachedTransform.worldToLocalMatrix.MultiplyPoint(UICamera.lastHit.point);

			miniMapImg.transform.localPosition = new Vector3(v2.x,v2.y);


			// Undoes the plotting scale and negates the result. A click at local x 100 with
			// _scaleX 0.2 calls moveToXY with x -500.
			AcrossWin.Instance.moveToXY(-v2.x / _scaleX, -v2.y/_scaleY);
		}
	}

	public void requestData (ServerData e)
	{
		
		
		ushort type = e.HeadData;
		object obj = Net.recv(type, e._data);
		
		try
		{
			switch(type)				
			{				
			case 16006:
				getMapInfo(obj);
				break;
				
			default:
				IncClass.getResult(obj);
				break;				
				
				
			}
			
			
			
		}
		catch(System.Exception error)
		{
			Debug.Log(error.Message);

			BuglyAgent.ReportException(error,this.name);
		}
		
		
		
		
	}


	void getMapInfo(object obj){
		recv_index_fort_lib_get_index_fort_list_all vo = (recv_index_fort_lib_get_index_fort_list_all)obj;


		GameObject mapPointPrefab = (GameObject)Resources.Load("AcrossMapPoint");
	
		

		for (int i = 0; i < vo.index_fort_list.Count; i++) {
			proto_mini_index_fort_info info = vo.index_fort_list[i];
			int x = info.x;
			int y = info.y;
			long leagueId = info.guild_id;

			UISprite mapPoint = NGUITools.AddChild(mapPointBox.gameObject, mapPointPrefab).GetComponent<UISprite>();

			// A point whose guild_id equals the player's league_id uses the ourPoint sprite; every
			// other point uses enemyPoint.
			if(leagueId == Common.userVo.league_id){
				mapPoint.spriteName = "ourPoint";
			}else{
				mapPoint.spriteName = "enemyPoint";
			}
			mapPoint.transform.localPosition = new Vector3(x * (_scaleX),y * _scaleY , 0);

		}
		

	}



	
	void clickCloseWin(GameObject go){
		SoundAction.PlayUISound("buttonAll");
		closeWin();
	}
	public void closeWin(){
		Destroy(this.gameObject);
	}
	
	void OnDestroy(){
		
		Instance = null;
		Common.NowWin = null;
	}


}
