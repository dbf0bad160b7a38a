/*
 * Reads hero_baptize_config.json into a static list whose columns 0 to 3 become Id, Rank,
 * Branch_Num and ExtraInfo, and serves lookups by Id from that list. GetList builds the list on
 * first use or when isRef is true, and GetObj always goes through GetList.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class hero_baptize_config{
    //非固定变量
    public Int32 Id;
    public Int32 Rank;
    public Int32 Branch_Num;
    public string ExtraInfo = string.Empty;
    //方法
	public hero_baptize_config(){
    }


    static List<hero_baptize_config> __hero_baptize_config = null;
    public static List<hero_baptize_config>  GetList(bool isRef=false)
    {
        if (null == __hero_baptize_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("hero_baptize_config.json");
            List<hero_baptize_config> __hero_baptize_config_temp = new List<hero_baptize_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            // Holds the current row's first column for the error message. It starts as the text
            // "null" and is set before any field is parsed.
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    hero_baptize_config hero_baptize_config_item = new hero_baptize_config();
                    hero_baptize_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					hero_baptize_config_item.Rank = __json_data_item[1] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[1].ToString());
					hero_baptize_config_item.Branch_Num = __json_data_item[2] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[2].ToString());
					hero_baptize_config_item.ExtraInfo = __json_data_item[3] == null ? string.Empty : __json_data_item[3].ToString();
                    
                    __hero_baptize_config_temp.Add(hero_baptize_config_item);
                }
                catch (Exception ex)
                { 
                    // A bad row is reported and dropped, so the list can hold fewer rows than the
                    // JSON and list positions no longer match row positions.
                    IncClass.tipWin("message:" + ex.Message + "\nhero_baptize_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __hero_baptize_config = __hero_baptize_config_temp;
        }
        return __hero_baptize_config;
    }
    public static hero_baptize_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Find returns the first match, so when Ids repeat the earlier row wins.
        hero_baptize_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
