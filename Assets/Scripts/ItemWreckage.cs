/*
 * Shows a wreckage that the player collects by clicking. A click shows the collection visuals and
 * starts a 10-second fill timer. When it finishes, the object hides and sends message 10317 with
 * the record's position. initData resets the visuals and sets the sprite from the record.
 */
using UnityEngine;

public class ItemWreckage : MonoBehaviour
{
    /// <summary>
    /// 收集图片
    /// </summary>
    private GameObject collectionImg;

    /// <summary>
    /// 采集光圈
    /// </summary>
    private GameObject laserImg;

    /// <summary>
    /// 遗迹图片
    /// </summary>
    private UIButton wreckageImg;

    /// <summary>
    /// 时间轴
    /// </summary>
    private UISprite timeImg;

    /// <summary>
    /// 数据
    /// </summary>
    public proto_wreckage_info dataVo;

    /// <summary>
    /// 计时器
    /// </summary>
    private float _timeNum = 10.0f;



    /// <summary>
    /// 实例化
    /// </summary>
    public void Awake ()
    {
        collectionImg = transform.Find("collectionImg").gameObject;
        laserImg = transform.Find("laserImg").gameObject;
        wreckageImg = transform.Find("wreckageImg").GetComponent<UIButton>();
        timeImg = transform.Find("timeImg").GetComponent<UISprite>();

        collectionImg.gameObject.SetActive(false);
        laserImg.gameObject.SetActive(false);
        timeImg.gameObject.SetActive(false);

        wreckageImg.gameObject.AddComponent<UIDragScrollView>(); //让拖动显示在上层

        UIEventListener.Get(wreckageImg.gameObject).onClick = startPickWreckage;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void initData(proto_wreckage_info __dataVo)
    {
        collectionImg.gameObject.SetActive(false);
        laserImg.gameObject.SetActive(false);
        timeImg.gameObject.SetActive(false);

        dataVo = __dataVo;
        wreckageImg.normalSprite = dataVo.pic;
    }

    /// <summary>
    /// 开始收集遗迹残骸
    /// </summary>
    void startPickWreckage(GameObject go)
    {
        collectionImg.gameObject.SetActive(true);
        laserImg.gameObject.SetActive(true);
        timeImg.gameObject.SetActive(true);

        // The IsInvoking guard keeps repeated clicks from restarting or doubling the timer; only
        // the first click resets it to 10 s.
        if(IsInvoking("timer") == false)
        {
            _timeNum = 10.0f;
            // Ticks every 0.02 s, so a full collection takes about 500 ticks.
            InvokeRepeating("timer", 0, 0.02f);
        }
    }
    
    void timer()
    {
        if(_timeNum > 0)
        {
            _timeNum -= 0.02f;
            // The fill is the elapsed share of 10 s. Example: with 7.5 s left, the fill is (10 -
            // 7.5) / 10 = 0.25.
            timeImg.fillAmount = (10.0f - _timeNum) / 10.0f;
        }
        else
        {
            CancelInvoke("timer");
            // Deactivated before the request is sent, so it cannot be clicked again. dataVo must
            // have been set by initData.
            this.gameObject.SetActive(false);

            send_pick_wreckage vo = new send_pick_wreckage();
            vo.posi = dataVo.position;
            Net.send((ushort)10317, vo);  //请求提炼遗迹残骸
        }
    }
}
