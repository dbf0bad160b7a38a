/*
 * Renders one exploration area row that summarises all of its planets: average power, average
 * completion, a mission indicator and a red dot for unclaimed rewards. Clicking forwards to
 * StarExplorationWin.chooseAreaItem, and choose swaps the button's sprite for selection.
 */
using System;
using System.Linq;
using LitJson;
using UnityEngine;

public class ItemStarExplorationWinStarList : MonoBehaviour
{
    private UILabel nameLab;
    private UILabel explorationNumLab;
    private UISprite explorationImg;
    private UILabel powerNumLab;
    private UIButton bt;

    public proto_explore_area_info dataVo;
    public map_area_config mapAreaConfigVo;
    public float proNum;

    void Awake()
    {
        nameLab = transform.Find("nameLab").GetComponent<UILabel>();
        explorationNumLab = transform.Find("explorationNumLab").GetComponent<UILabel>();
        explorationImg = transform.Find("explorationImg").GetComponent<UISprite>();
        powerNumLab = transform.Find("powerNumLab").GetComponent<UILabel>();
        bt = GetComponent<UIButton>();
        // The row starts unselected, with the mission indicator hidden until initData runs.
        bt.normalSprite = "ListBt0";
        explorationImg.gameObject.SetActive(false);

        UIEventListener.Get(this.gameObject).onClick = clickChoose;
    }

    public void initData(proto_explore_area_info __dataVo)
    {
        dataVo = __dataVo;
        mapAreaConfigVo = map_area_config.GetObj(dataVo.area_id);
        nameLab.text = mapAreaConfigVo.Name;
        // Mean power across the area's planets; e.g. powers 10, 11 and 12 give 11.
        powerNumLab.text = (dataVo.explore_info_list.Sum(n => n.power) / dataVo.explore_info_list.Count).ToString();
        proNum = 0f;
        // Completion is the mean of per-planet ratios, not total now over total max. For example,
        // planets at 1/2 and 4/4 give (0.5 + 1) / 2 = 0.75, shown as "75.0%".
        for (int i = 0; i < dataVo.explore_info_list.Count; i++)
        {
            proNum += (float)dataVo.explore_info_list[i].now_num / dataVo.explore_info_list[i].max_num;
        }
        proNum = proNum / dataVo.explore_info_list.Count;
        // Zero progress shows a dash instead of a percentage.
        explorationNumLab.text = (proNum == 0f ? "-" : (proNum * 100).ToString("f1") + "%");
        explorationImg.fillAmount = proNum;
        explorationNumLab.color = (proNum >= 1f) ? ColorType.GreenColor : ColorType.NoColor;
        // The indicator appears when any planet in the area has a mission running.
        explorationImg.gameObject.SetActive(dataVo.explore_info_list.Find(n => n.mission_type > 0) != null);
        // The red dot shows if any planet has a full, unclaimed reward. It also shows if the whole
        // area is complete and the area reward is unclaimed.
        transform.Find("redPoint").gameObject.SetActive(dataVo.explore_info_list.Find(n => (n.now_num >= n.max_num && !n.is_receive)) != null || (proNum >= 1f && !dataVo.is_receive));
    }

    void clickChoose(GameObject go)
    {
        SoundAction.PlayUISound("buttonAll");
        StarExplorationWin.Instance.chooseAreaItem(this);
    }

    public void choose(bool __isChoose)
    {
        bt.normalSprite = __isChoose ? "ListBt1" : "ListBt0";
    }
}
