/*
 * Fills a ship detail panel from one proto_hero_info: picture, name, stars, level, power, six stat
 * rows with bars, up to two passive skill buttons, up to three special bonuses and fighter
 * figures. Awake caches every widget by path and wires the close button. showHeroInfo then
 * populates them, and a second call refreshes the panel because each pass overwrites the texts and
 * re-decides which optional slots are visible. The goods entry looked up by rig id supplies the
 * picture, name, level and description, while the rig info supplies the numbers. Instance and
 * Common.NowWin are cleared on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ShipInfoWin : BaseUI
{
	public static ShipInfoWin Instance;
	/// <summary>
	/// Found under rigInfoCutBox rather than at the top-level rigInfoBox path used by the image and
	/// skill lookups; the stat rows, specials and fighter labels are all resolved below this
	/// object.
	/// </summary>
	GameObject rigInfoBox;												//飞船属性框
	
	UITexture rigBigImg;												//飞船图片
	
	UISprite heroImg;													//飞船中武将图片
	UISprite rigStar;                                                   //飞船星星
	UISprite heroBg;                                                   //武将背景框
	UISprite rigLv;														//飞船等级图片

	UILabel battlePoint;												//战力
	UILabel rigName;													//飞船名称
	UILabel __heroName;													//身份名称
	UILabel rigInfoLab;													//飞船说明	
	
	UILabel atkNum;														//飞船攻击值
	UISprite atkPro;													//攻击值进度条
	
	UILabel hpNum;														//生命
	UISprite hpPro;														//生命进度条
	
	UILabel speedNum;													//速度
	UISprite speedPro;													//速度进度条
	
	UILabel hitRateNum;													//命中
	UISprite hitRatePro;												//命中进度条

	UILabel rangeNum;													//射程
    UISprite rangePro;													//射程进度条

    UILabel dodgeNum;													//闪避
    UISprite dodgePro;													//闪避进度条

	UILabel specialName1;												//属性名称一
	UILabel specialNum1;												//属性数值一
	                                                                    
	UILabel specialName2;												//属性名称二
	UILabel specialNum2;												//属性数值二
	                                                                    
	UILabel specialName3;												//属性名称三
	UILabel specialNum3;												//属性数值三

    UILabel fighterNum;                                                    //战斗机人数
    UILabel fighterAtkNum;                                                 //战斗机攻击
    UILabel fighterHpNum;                                                   //战斗机血量
	
	/// <summary>
	/// Holds the object passed to showHeroInfo itself, so the filled-in rig info below also appears
	/// on the caller's copy.
	/// </summary>
	public proto_hero_info dataVo;										//传入飞船类
	
	public Goods rigGoodsVo;                                            //飞船 等级说明等
	                                                                    
	// Use this for initialization
	public override void Awake()
	{
		base.Awake();
		Instance = this;
		rigInfoBox		= transform.Find("rigInfoCutBox/rigInfoBox").gameObject;
		
		rigBigImg		= transform.Find("rigInfoBox/rigBigImg").GetComponent<UITexture>();

		heroImg			= transform.Find("rigInfoBox/heroImg").GetComponent<UISprite>();
        heroBg = heroImg.transform.Find("heroBg").GetComponent<UISprite>();
		rigStar			= transform.Find("rigInfoBox/star").GetComponent<UISprite>();
		rigLv			= transform.Find("rigInfoBox/rigLv").GetComponent<UISprite>();
		battlePoint		= transform.Find("rigInfoBox/battlePoint").GetComponent<UILabel>();
		
		rigName			= transform.Find("rigInfoCutBox/rigName").GetComponent<UILabel>();
		rigInfoLab		= transform.Find("rigInfoCutBox/rigInfoLab").GetComponent<UILabel>();

		atkNum			= rigInfoBox.transform.Find("atkNum").GetComponent<UILabel>();	
		atkPro			= rigInfoBox.transform.Find("atkPro").GetComponent<UISprite>();
		
		hpNum			= rigInfoBox.transform.Find("hpNum").GetComponent<UILabel>();	
		hpPro			= rigInfoBox.transform.Find("hpPro").GetComponent<UISprite>();
		
		speedNum		= rigInfoBox.transform.Find("speedNum").GetComponent<UILabel>();	
		speedPro		= rigInfoBox.transform.Find("speedPro").GetComponent<UISprite>();
		
		hitRateNum		= rigInfoBox.transform.Find("hitRateNum").GetComponent<UILabel>();	
		hitRatePro		= rigInfoBox.transform.Find("hitRatePro").GetComponent<UISprite>();
        
        rangeNum        = rigInfoBox.transform.Find("rangeNum").GetComponent<UILabel>();    
        rangePro        = rigInfoBox.transform.Find("rangePro").GetComponent<UISprite>();

        dodgeNum        = rigInfoBox.transform.Find("dodgeNum").GetComponent<UILabel>();    
        dodgePro        = rigInfoBox.transform.Find("dodgePro").GetComponent<UISprite>();

        

		specialName1	= rigInfoBox.transform.Find("specialName1").GetComponent<UILabel>();
		specialNum1		= rigInfoBox.transform.Find("specialNum1").GetComponent<UILabel>();
		
		specialName2	= rigInfoBox.transform.Find("specialName2").GetComponent<UILabel>();
		specialNum2		= rigInfoBox.transform.Find("specialNum2").GetComponent<UILabel>();
		
		specialName3	= rigInfoBox.transform.Find("specialName3").GetComponent<UILabel>();
		specialNum3		= rigInfoBox.transform.Find("specialNum3").GetComponent<UILabel>();

        fighterNum      = rigInfoBox.transform.Find("fighterNum").GetComponent<UILabel>();
        fighterAtkNum   = rigInfoBox.transform.Find("fighterAtkNum").GetComponent<UILabel>();
        fighterHpNum    = rigInfoBox.transform.Find("fighterHpNum").GetComponent<UILabel>();
		
		UIEventListener.Get(transform.Find("rigInfoCutBox/closeBt").gameObject).onClick	= clickCloseWin;

	}
	
	public override void Start()
	{
		base.Start();

	}

	public void showHeroInfo(proto_hero_info __dataVo)
	{
		dataVo 		= __dataVo;										//战舰数据
        // A missing rig info is replaced with an empty one so the reads below have an object to
        // read from; the replacement is written into the caller's object.
        if (dataVo.user_rig_info == null)
        {
            dataVo.user_rig_info = new proto_rig_info();
        }

        rigGoodsVo  = IncClass.getGoodsVo(11, dataVo.user_rig_info.rig_id);

		Texture2D __bigTexture = (Texture2D)Resources.Load(rigGoodsVo._bigPic);
		rigBigImg.mainTexture = __bigTexture;

		heroImg.spriteName 			= dataVo.hero_pic;									//武将图片

        rigName.text = rigGoodsVo._name;
        // Stars are drawn by fill amount: rank 3 gives 3 / 5 = 0.6 of the sprite, and rank 5 gives
        // a full row.
        rigStar.fillAmount = (float)dataVo.user_rig_info.rig_rank / 5f;
        heroBg.spriteName = "HeroBg" + dataVo.hero_rank;                             //武将背景
        battlePoint.text = dataVo.user_rig_info.power.ToString();           //战力
		
		rigLv.spriteName 			= "rigLv" + rigGoodsVo._lv;							//等级图片
		rigInfoLab.text				= rigGoodsVo._info;									//说明

        // Each bar divides by a fixed full-bar value: fire 500 shows "500/s" and fills 500 / 1000
        // = 0.5.
        atkNum.text                 = dataVo.user_rig_info.fire + "/s";     //飞船属性攻击力
        atkPro.fillAmount = (float)dataVo.user_rig_info.fire / 1000f;    //攻击力最大值

        hpNum.text                  = dataVo.user_rig_info.max_hp.ToString();    //飞船属性生命
        hpPro.fillAmount = (float)dataVo.user_rig_info.max_hp / 20000f;    //生命最大值

        // Speed is shown doubled and truncated: 2.3 becomes 4.6, displayed as "4", with a bar of
        // 4.6 / 10 = 0.46.
        speedNum.text               = ((int)(dataVo.user_rig_info.speed * 2f)).ToString();     //飞船属性速度
        speedPro.fillAmount = dataVo.user_rig_info.speed * 2f / 10f;    //速度最大值

        rangeNum.text   = dataVo.user_rig_info.range.ToString();     //飞船属性射程
        rangePro.fillAmount = (float)dataVo.user_rig_info.range / 1500f;    //射程最大值

        // Hit is shown as a percentage with one decimal: 0.85 reads "85.0" and fills 0.85 / 2.5 =
        // 0.34 of the bar. Above 2.5 the number is replaced by the text from IncClass.Inter(1589).
        hitRateNum.text    = dataVo.user_rig_info.hit > 2.5f ? IncClass.Inter(1589) : (dataVo.user_rig_info.hit * 100f).ToString("f1");    //飞船属性命中
        hitRatePro.fillAmount   = dataVo.user_rig_info.hit / 2.5f;   //命中最大值

        // Dodge uses the same percentage display with a full bar at 2: 0.3 reads "30.0" and fills
        // 0.15.
        dodgeNum.text    = (dataVo.user_rig_info.dodge * 100f).ToString("f1");    //飞船属性闪避
        dodgePro.fillAmount   = dataVo.user_rig_info.dodge / 2f;   //闪避最大值

        // Both skill slots are hidden first, so a ship with fewer skills does not keep buttons
        // left over from an earlier call.
        transform.Find("rigInfoBox/specialSkillList/specialSkill1").gameObject.SetActive(false);
        transform.Find("rigInfoBox/specialSkillList/specialSkill2").gameObject.SetActive(false);
        for (int i = 0; i < dataVo.user_rig_info.passive_skill_list.Count; i++)
        {
            UIButton __skillButton = null;
            // Index 0 uses the first slot and every later index uses the second, so with three or
            // more skills the last one ends up on the second button.
            if(i == 0)
            {
                __skillButton = transform.Find("rigInfoBox/specialSkillList/specialSkill1").GetComponent<UIButton>();
            }
            else
            {
                __skillButton = transform.Find("rigInfoBox/specialSkillList/specialSkill2").GetComponent<UIButton>();
            }
            __skillButton.gameObject.SetActive(true);
            __skillButton.normalSprite = "skill_" + dataVo.user_rig_info.passive_skill_list[i].skill_id;

            // ItemData is added only once and reused on later calls; it carries the skill entry
            // that IncClass.showSpecialSkillWin receives through the click.
            if (__skillButton.GetComponent<ItemData>() == null)
            {
                __skillButton.gameObject.AddComponent<ItemData>();
            }
            __skillButton.GetComponent<ItemData>().specialSkillVo = dataVo.user_rig_info.passive_skill_list[i];
            UIEventListener.Get(__skillButton.gameObject).onClick = IncClass.showSpecialSkillWin;
        }
	

		List<proto_rig_special_info> __specialVo = dataVo.user_rig_info.special_list;			//飞船属性列表
		string __name1 = string.Empty;
		float __num1 = 0;
        float __num1Next = 0;
        string __name2 = string.Empty;
        float __num2 = 0;
        float __num2Next = 0;
        string __name3 = string.Empty;
        float __num3 = 0;
        float __num3Next = 0;
       
		// Only the first three entries are read; a null or empty list leaves every name empty and
		// every value zero.
		if(__specialVo != null)
		{
			for(int i = 0 ; i < __specialVo.Count ; i ++)
			{
				proto_rig_special_info _data = __specialVo[i];
				if(i == 0)
				{
					__name1 = _data.special_name;
                    // Values are rounded to two decimals through a string round trip that uses the
                    // current culture both ways: 0.1234 becomes "0.12", then 0.12, displayed as
                    // "+12%".
                    __num1 = Convert.ToSingle(_data.special_num.ToString("f2"));
                    __num1Next = Convert.ToSingle(_data.special_num_next.ToString("f2"));
				}
				else if( i == 1)
				{
					__name2 = _data.special_name;
                    __num2 = Convert.ToSingle(_data.special_num.ToString("f2"));
                    __num2Next = Convert.ToSingle(_data.special_num_next.ToString("f2"));
				}
				else if( i == 2)
				{
					__name3 = _data.special_name;
                    __num3 = Convert.ToSingle(_data.special_num.ToString("f2"));
                    __num3Next = Convert.ToSingle(_data.special_num_next.ToString("f2"));
				}	
			}
		}
		// The first slot is always shown, so with no specials it reads an empty name and "+0%".
		// Slots two and three appear only for values above zero, so zero or negative values hide
		// them.
		specialName1.text	= __name1;
		specialNum1.text	= "+" + __num1 * 100f + "%";					//单个属性
		if(__num2 > 0)
		{
			specialName2.gameObject.SetActive(true);
			specialNum2.gameObject.SetActive(true);
			specialName2.text	= __name2;
			specialNum2.text	= "+" + __num2 * 100f + "%";	
			
		}
		else
		{
			specialName2.gameObject.SetActive(false);
			specialNum2.gameObject.SetActive(false);
		}
		
		if(__num3 > 0)
		{
			specialName3.gameObject.SetActive(true);
			specialNum3.gameObject.SetActive(true);
			specialName3.text	= __name3;
			specialNum3.text	= "+" + __num3 * 100f + "%";	
			
		}
		else
		{
			specialName3.gameObject.SetActive(false);
			specialNum3.gameObject.SetActive(false);
		}

        // Fighter figures are shown as plain numbers, with no bar or scaling.
        fighterNum.text     = dataVo.user_rig_info.army_num.ToString();
        fighterAtkNum.text  = dataVo.user_rig_info.army_atk.ToString();
        fighterHpNum.text   = dataVo.user_rig_info.army_hp.ToString();
	
	}

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        Common.NowWin = null;
    }
}
