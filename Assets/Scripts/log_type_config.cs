/*
 * Reads log_type_config.json into a cached list of log types with an SByte Id, a Macro and an Info
 * text, and resolves an Id to its entry, with the first entry as the fallback.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class log_type_config{
    //非固定变量
    public SByte Id;
    public string Macro = string.Empty;
    public string Info = string.Empty;
    //方法
	public log_type_config(){
    }


    static List<log_type_config> __log_type_config = null;
    public static List<log_type_config>  GetList(bool isRef=false)
    {
        if (null == __log_type_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("log_type_config.json");
            List<log_type_config> __log_type_config_temp = new List<log_type_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    log_type_config log_type_config_item = new log_type_config();
                    // SByte limits Ids to -128..127. An entry with Id 130 throws
                    // OverflowException, is reported, and is left out of the list.
                    log_type_config_item.Id = __json_data_item[0] == null ? (System.SByte)0 : System.SByte.Parse(__json_data_item[0].ToString());
					log_type_config_item.Macro = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					log_type_config_item.Info = __json_data_item[2] == null ? string.Empty : __json_data_item[2].ToString();
                    
                    __log_type_config_temp.Add(log_type_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nlog_type_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __log_type_config = __log_type_config_temp;
        }
        return __log_type_config;
    }
    /// <summary>
    /// Takes an SByte, so a caller holding a wider Id must convert it first. An id of 0 returns the
    /// first row without searching.
    /// </summary>
    public static log_type_config GetObj(SByte id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Compares SByte to SByte, so the match is exact.
        log_type_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
