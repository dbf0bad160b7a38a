/*
 * Loads init_user_config.json once into a cached list of rows holding an Id from column 0, and
 * looks entries up by that Id with a first-row fallback.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class init_user_config{
    //非固定变量
    public Int32 Id;
    //方法
	public init_user_config(){
    }


    static List<init_user_config> __init_user_config = null;
    public static List<init_user_config>  GetList(bool isRef=false)
    {
        if (null == __init_user_config || isRef)
        {
            // The JSON text comes from IncClass.getJosnStr. This method only parses it and keeps
            // the resulting objects, not the text.
            string __file_content = IncClass.getJosnStr("init_user_config.json");
            List<init_user_config> __init_user_config_temp = new List<init_user_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    init_user_config init_user_config_item = new init_user_config();
                    init_user_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __init_user_config_temp.Add(init_user_config_item);
                }
                catch (Exception ex)
                { 
                    // The popup shows the exception text and the row key, then loading carries on
                    // with the next row.
                    IncClass.tipWin("message:" + ex.Message + "\ninit_user_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __init_user_config = __init_user_config_temp;
        }
        return __init_user_config;
    }
    public static init_user_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Compares each row's Id in list order and stops at the first equal one.
        init_user_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
