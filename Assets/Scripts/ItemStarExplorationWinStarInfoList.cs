/*
 * Renders one planet in the star exploration window: texture, exploration progress, power, mission
 * state and a live countdown, plus a battle button and a reward button. Planet textures are loaded
 * from Resources once and then reused from Cache.mapTextureList. While a mission runs, timer
 * counts last_time down once a second. When it runs out, it requests fresh planet info from the
 * server after a one-second delay. Claiming a reward marks the local data received and re-runs
 * initData so the row updates at once.
 */
using LitJson;
using UnityEngine;

public class ItemStarExplorationWinStarInfoList : MonoBehaviour
{
    private UILabel nameLab;
    private UITexture starImg;
    private UISprite unlockImg;
    private UILabel starExplorationNumLab;
    private UISprite rewardBt;
    private UISprite explorationBarImg;
    private UILabel powerNumLab1;
    private UILabel powerNumLab2;
    private UILabel timeNumLab;
    private UIButton battleBt;
    private UILabel explorationTimeNumLab;
    private UILabel explorationStateLab;

    public proto_explore_planet_info dataVo;
    public planet_config planetConfigVo;

    void Awake()
    {
        nameLab = transform.Find("nameLab").GetComponent<UILabel>();
        explorationBarImg = transform.Find("explorationBarImg").GetComponent<UISprite>();
        powerNumLab1 = transform.Find("powerNumLab1").GetComponent<UILabel>();
        powerNumLab2 = transform.Find("powerNumLab2").GetComponent<UILabel>();
        timeNumLab = transform.Find("timeNumLab").GetComponent<UILabel>();
        battleBt = transform.Find("battleBt").GetComponent<UIButton>();
        explorationTimeNumLab = transform.Find("explorationTimeNumLab").GetComponent<UILabel>();
        explorationStateLab = explorationTimeNumLab.transform.Find("explorationStateLab").GetComponent<UILabel>();

        starImg = transform.Find("starImg").GetComponent<UITexture>();
        unlockImg = starImg.transform.Find("unlockImg").GetComponent<UISprite>();
        starExplorationNumLab = starImg.transform.Find("starExplorationNumLab").GetComponent<UILabel>();
        rewardBt = starImg.transform.Find("rewardBt").GetComponent<UISprite>();

        UIEventListener.Get(battleBt.gameObject).onClick = openWarWin;
        UIEventListener.Get(rewardBt.gameObject).onClick = sendRewardPlanet;
    }

    public void initData(proto_explore_planet_info __dataVo)
    {
        dataVo = __dataVo;
        planetConfigVo = planet_config.GetObj(dataVo.planet_id);
        // Textures are cached by their Pic path. On a miss the texture is loaded from Resources
        // and stored, so later rows with the same planet skip the load.
        if (Cache.mapTextureList.ContainsKey(planetConfigVo.Pic))
        {
            starImg.mainTexture = Cache.mapTextureList[planetConfigVo.Pic];
        }
        else
        {
            Texture2D starIcon = (Texture2D)Resources.Load(planetConfigVo.Pic);
            Cache.addMapTexture(planetConfigVo.Pic, starIcon);
            starImg.mainTexture = starIcon;
        }

        // A planet with no exploration yet shows the locked image.
        unlockImg.gameObject.SetActive(dataVo.now_num == 0);
        // Percentage of max_num explored, rounded to a whole number; e.g. now_num 1 of max_num 3
        // gives 33.3, shown as "33%".
        starExplorationNumLab.text = (dataVo.now_num * 100f / dataVo.max_num).ToString("f0") + "%";
        // The reward button shows only when progress is full and the reward has not been claimed.
        rewardBt.gameObject.SetActive(dataVo.now_num >= dataVo.max_num && !dataVo.is_receive);


        nameLab.text = planetConfigVo.Name;
        // The same ratio as the label, as a 0 to 1 fill; e.g. 1 of 3 gives about 0.33.
        explorationBarImg.fillAmount = (float)dataVo.now_num / dataVo.max_num;
        timeNumLab.text = IncClass.secondToTime(dataVo.time);
        powerNumLab1.text = dataVo.power.ToString();
        powerNumLab2.text = dataVo.power_max.ToString();
        // mission_type 3001 and 3002 pick the state text. Any positive value shows the countdown
        // area, while zero shows the battle button instead.
        if (dataVo.mission_type == 3001)
        {
            explorationStateLab.text = IncClass.Inter(1537);//正在侦察 3001开始侦察
        }
        else if (dataVo.mission_type == 3002)
        {
            explorationStateLab.text = IncClass.Inter(1538);//正在探索 3002开始探索
        }
        explorationTimeNumLab.gameObject.SetActive(dataVo.mission_type > 0);
        battleBt.gameObject.SetActive(dataVo.mission_type == 0);
        // Cancelling first stops repeated initData calls, such as the one after claiming, from
        // stacking several timers.
        CancelInvoke("timer");
        if (dataVo.last_time > 0)
        {
            InvokeRepeating("timer", 0f, 1f);
        }
        // The label starts empty and is filled by the timer's first tick.
        explorationTimeNumLab.text = string.Empty;
    }

    void timer()
    {
        // Post-decrement compares the old value. With last_time 1, the tick decrements it to 0 and
        // shows 0. The next tick finds 0, stops the timer, schedules the refresh and leaves
        // last_time at -1.
        if (dataVo.last_time-- > 0)
        {
            explorationTimeNumLab.text = IncClass.secondToTime(dataVo.last_time);
        }
        else
        {
            CancelInvoke("timer");
            // Cancelling any pending sendTimer first keeps each expiry to a single refresh
            // request.
            CancelInvoke("sendTimer");
            Invoke("sendTimer", 1f);
        }
    }

    void sendTimer()
    {
        //发送星球探索信息
        send_get_explore_planet_info send = new send_get_explore_planet_info();
        send.planet_id = dataVo.planet_id;
        Net.send(11703, send);
    }

    void openWarWin(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        // Battle parameters are stored in Common static fields before WarWin opens. The planet's
        // map coordinates pass through IncClass.showMapLocationX/Y first.
        Common.battleMapSortId = 20;
        Common.battleMapId = dataVo.planet_id;
        Common.battleType = 12;
        Common.battleAreaId = planetConfigVo.Map_Area_Id;
        Common.battleMapX = IncClass.showMapLocationX(planetConfigVo.MapX);
        Common.battleMapY = IncClass.showMapLocationY(planetConfigVo.MapY);
        Common.battleTUserName = planetConfigVo.Name;
        Main.Instance.OpenWindow("WarWin");
        return;
    }

    void sendRewardPlanet(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        send_receive_explore send = new send_receive_explore();
        send.planet_id = dataVo.planet_id;
        Net.send(11702, send);
        // The button is hidden and is_receive set locally before any reply, so initData rebuilds
        // the row as claimed straight away.
        rewardBt.gameObject.SetActive(false);
        dataVo.is_receive = true;
        initData(dataVo);
    }
}
