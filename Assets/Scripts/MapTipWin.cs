/*
 * Shows a short-lived tip for the current map area. Awake caches the labels and publishes the
 * instance, initData fills the labels and schedules self-destruction, and OnDestroy clears both
 * static references. While the tip is alive, Update asks SysWin to refresh its buttons for the
 * loaded scene every frame.
 */
using System;
using UnityEngine;

public class MapTipWin : BaseUI
{
	private UILabel nameLab;
	private UILabel occupyLab;
	private UILabel areaTipLab;
	private UIPanel thisPanel;
	public static MapTipWin Instance = null;
	
	public override void Awake()
	{
		base.Awake();
		Instance = this;
		thisPanel = GetComponent<UIPanel>();
		nameLab = transform.Find("nameLab").GetComponent<UILabel>();//区域名称
		occupyLab = transform.Find("occupyLab").GetComponent<UILabel>();//已占领的信息
		areaTipLab = transform.Find("areaTipLab").GetComponent<UILabel>();//区域类型
	}

	public override void Start()
	{
		base.Start();
	}
	public void initData()
	{
		if (Common.mapDataVo != null)
		{
			map_area_config map_area_config_obj = map_area_config.GetObj(Common.mapDataVo.map_area_id);
			nameLab.text = map_area_config_obj.Name + IncClass.Inter(1536);
			areaTipLab.text = map_area_config_obj.Area_Sort == 1 ? IncClass.Inter(1580) : IncClass.Inter(1581);
			// The occupier text depends only on the map_list entry with sort_id 8. A missing
			// entry, or a guild id of 0 or less, falls back to text 1534.
			proto_map_info map_Info = Common.mapDataVo.map_list.Find(n => n.sort_id == 8);
			if (map_Info != null && map_Info.user_guild_id > 0)
			{
				occupyLab.text = String.Format(IncClass.Inter(1535), map_Info.guild_name);
			}
			else
			{
				occupyLab.text = IncClass.Inter(1534);
			}
		}
		//1.8秒后自动关闭窗口
		Destroy(gameObject, 1.8f);
	}

    void Update()
    {
        SysWin.Instance.showHideButton(Common.NowLoadScene);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
