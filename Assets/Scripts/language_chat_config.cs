/*
 * Reads language_chat_config.json once into a static list of Id-only entries and returns the entry
 * for an Id, or the first entry if none matches.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class language_chat_config{
    //非固定变量
    public Int32 Id;
    //方法
	public language_chat_config(){
    }


    static List<language_chat_config> __language_chat_config = null;
    public static List<language_chat_config>  GetList(bool isRef=false)
    {
        if (null == __language_chat_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("language_chat_config.json");
            List<language_chat_config> __language_chat_config_temp = new List<language_chat_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            // Rows are added in array order, so list index 0 is always the first row that parsed
            // without error.
            for (int i = 0; i < __json_data.Count; i++)
            {
                // Each element is expected to be an array; the int indexer below reads it by
                // position.
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    language_chat_config language_chat_config_item = new language_chat_config();
                    language_chat_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __language_chat_config_temp.Add(language_chat_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nlanguage_chat_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __language_chat_config = __language_chat_config_temp;
        }
        return __language_chat_config;
    }
    public static language_chat_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        language_chat_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// Unmatched Ids get the first entry rather than null.
			return GetList()[0];
		}
        return item;
    }}
