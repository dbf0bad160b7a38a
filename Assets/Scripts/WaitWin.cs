/*
 * Shows a waiting window that reconnects to the game server and can finish a pending login.
 * sendConnect runs a coroutine that tries to connect up to six times. Once a socket is connected,
 * it sends a reconnection request and schedules timer to close that socket three seconds later
 * unless closeWin cancels it first. readyUpdata and doLogin form a one-shot handshake through
 * _isReadyLogin.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 等待界面窗口
/// </summary>
public class WaitWin : MonoBehaviour
{
	private GameObject upTipLab;
	
    public static WaitWin Instance;
	
	public bool _isReadyLogin;

    void Awake()
    {
        Instance = this;
		upTipLab = transform.Find("upTipLab").gameObject;
		upTipLab.gameObject.SetActive(false);
    }

    void Start()
    {
		
	}
		/// <summary>
		/// 初始化登陆服务器
		/// </summary>
		public void sendConnect()
		{
				StopAllCoroutines();
		StartCoroutine(connectTimer()) ;
				// StartCoroutine runs connectTimer only up to its first wait, so clearing socketVo
				// here still happens before the first connect attempt.
				Common.socketVo = null;
		}
		private IEnumerator connectTimer()
		{
				int __maxConnectNum = 0;
				while(true)
				{
						// The post-increment allows six attempts, about 2.5 s each. After that, if
						// no connected socket exists, a dialog sends the player back to login.
						if(__maxConnectNum++ > 5)
						{
								if(Common.socketVo == null || !Common.socketVo.socket.Connected)
								{
										IncClass.confirmWin(IncClass.Inter(Tip._508), IncClass.returnLoginWin, IncClass.returnLoginWin, false);
								}
				break;
						}
						yield return new WaitForSeconds(1);
						Common.socketVo = SocketComply.Connect(Common.serverIp, Common.serverPort);
			// Each attempt waits 1 s before connecting and 1.5 s after, then checks the socket.
			yield return new WaitForSeconds(1.5f);
						
						if(Common.socketVo != null && Common.socketVo.socket.Connected){
								break;
						}
				}
				if(Common.socketVo != null && Common.socketVo.socket.Connected){
						send_reconnection connetcVo = new send_reconnection();
						connetcVo.time_rub = Common.userVo.timerub;
						connetcVo.user_id = Common.userId;
						connetcVo.map_area_id = Common.mapAreaId;
						Net.send(Command._20021, connetcVo);

			// The IsInvoking check keeps at most one pending timer call.
			if(!IsInvoking("timer"))
				Invoke("timer", 3.0f);
				}
		}
		private void timer()
		{
				if(Common.socketVo != null)
				{
				Common.socketVo.socket.Close();
				}
		}
		public void cancelReConnect()
		{
				// This stops further attempts but leaves any pending timer call in place.
				StopAllCoroutines();
				
		}

		public void readyUpdata()
		{
				upTipLab.gameObject.SetActive(true);
				_isReadyLogin = true;
		}
		public void doLogin()
		{
				if(_isReadyLogin)
				{
						if(LoginWin.Instance)
						{
								LoginWin.Instance.doEnterGame();
						}
						// The flag is cleared, so a second doLogin does nothing until readyUpdata
						// runs again.
						_isReadyLogin = false;
						
						IncClass.hideWaitWin();
						
				}
		}
    public void requestData(ServerData e)
    {

    }

    public void closeWin()
    {
		CancelInvoke("timer");
        StopAllCoroutines();
        Destroy(gameObject);
    }

    void  OnDestroy()
    {
        Instance = null;
    }
}
