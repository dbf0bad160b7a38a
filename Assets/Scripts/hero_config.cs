/*
 * Caches hero_config.json as a list of hero rows and returns one by Id. Each JSON row is an array
 * read by position: 0 Id, 1 HeroSortId, 2 RigTypeId, 3 Name, 4 Rank, 5 Pic, 6 Sex, 7 FormationId,
 * which is not the order in which the fields are declared.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class hero_config{
    //非固定变量
    public Int32 Id;
    public Int32 HeroSortId;
    public Int32 RigTypeId;
    public Int32 Rank;
    public Int32 Sex;
    public SByte FormationId;
    public string Name = string.Empty;
    public string Pic = string.Empty;
    //方法
	public hero_config(){
    }


    static List<hero_config> __hero_config = null;
    public static List<hero_config>  GetList(bool isRef=false)
    {
        if (null == __hero_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("hero_config.json");
            // Rows go into a fresh list that replaces the cache only after the loop, so readers
            // never see a list that is still being filled.
            List<hero_config> __hero_config_temp = new List<hero_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    hero_config hero_config_item = new hero_config();
                    hero_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					hero_config_item.HeroSortId = __json_data_item[1] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[1].ToString());
					hero_config_item.RigTypeId = __json_data_item[2] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[2].ToString());
					hero_config_item.Name = __json_data_item[3] == null ? string.Empty : __json_data_item[3].ToString();
					hero_config_item.Rank = __json_data_item[4] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[4].ToString());
					hero_config_item.Pic = __json_data_item[5] == null ? string.Empty : __json_data_item[5].ToString();
					hero_config_item.Sex = __json_data_item[6] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[6].ToString());
					// FormationId is parsed as SByte: "127" fits, but "128" throws
					// OverflowException, and the whole row is dropped, not just this field.
					hero_config_item.FormationId = __json_data_item[7] == null ? (System.SByte)0 : System.SByte.Parse(__json_data_item[7].ToString());
                    
                    __hero_config_temp.Add(hero_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nhero_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __hero_config = __hero_config_temp;
        }
        return __hero_config;
    }
    public static hero_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            // Id 0 returns the first row in JSON order, whatever that row's own Id is.
            return GetList()[0];
        }
        hero_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
