/*
 * Loads hero_rank_config.json into a cached list of objects that carry only an Id taken from the
 * first column of each row, and returns one by Id.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class hero_rank_config{
    //非固定变量
    public Int32 Id;
    //方法
	public hero_rank_config(){
    }


    static List<hero_rank_config> __hero_rank_config = null;
    /// <summary>
    /// Pass isRef true to re-read the JSON. Otherwise the list from the first call is returned as
    /// is, and every caller shares, and can change, that same list.
    /// </summary>
    public static List<hero_rank_config>  GetList(bool isRef=false)
    {
        if (null == __hero_rank_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("hero_rank_config.json");
            List<hero_rank_config> __hero_rank_config_temp = new List<hero_rank_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    hero_rank_config hero_rank_config_item = new hero_rank_config();
                    // The text of column 0 is parsed as Int32: "12" gives 12, while "12.5" or
                    // "abc" throws FormatException and the row is skipped.
                    hero_rank_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __hero_rank_config_temp.Add(hero_rank_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nhero_rank_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __hero_rank_config = __hero_rank_config_temp;
        }
        return __hero_rank_config;
    }
    public static hero_rank_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        hero_rank_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
