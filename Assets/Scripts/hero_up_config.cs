/*
 * Builds and caches a list of hero_up_config entries, one per row of hero_up_config.json, keeping
 * only the Id from column 0, and lets callers fetch an entry by Id.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class hero_up_config{
    //非固定变量
    public Int32 Id;
    //方法
	public hero_up_config(){
    }


    static List<hero_up_config> __hero_up_config = null;
    public static List<hero_up_config>  GetList(bool isRef=false)
    {
        if (null == __hero_up_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("hero_up_config.json");
            List<hero_up_config> __hero_up_config_temp = new List<hero_up_config>();
            // Text that is not valid JSON throws here, outside the per-row try, so the exception
            // reaches the caller and the cache keeps its previous value.
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    hero_up_config hero_up_config_item = new hero_up_config();
                    hero_up_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __hero_up_config_temp.Add(hero_up_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nhero_up_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __hero_up_config = __hero_up_config_temp;
        }
        return __hero_up_config;
    }
    public static hero_up_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        hero_up_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// An unknown Id, for example 999 when no row has it, returns the first row instead of
			// null, so a caller cannot tell a miss from a hit.
			return GetList()[0];
		}
        return item;
    }}
