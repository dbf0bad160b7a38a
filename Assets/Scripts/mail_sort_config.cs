/*
 * Loads mail_sort_config.json into a lazily built, shared list of entries with an SByte Id and a
 * Macro text, and returns the entry for an Id or the first entry.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class mail_sort_config{
    //非固定变量
    public SByte Id;
    public string Macro = string.Empty;
    //方法
	public mail_sort_config(){
    }


    static List<mail_sort_config> __mail_sort_config = null;
    public static List<mail_sort_config>  GetList(bool isRef=false)
    {
        if (null == __mail_sort_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("mail_sort_config.json");
            List<mail_sort_config> __mail_sort_config_temp = new List<mail_sort_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    mail_sort_config mail_sort_config_item = new mail_sort_config();
                    // An Id text such as "-5" parses, while "300" exceeds the SByte range and the
                    // row is skipped.
                    mail_sort_config_item.Id = __json_data_item[0] == null ? (System.SByte)0 : System.SByte.Parse(__json_data_item[0].ToString());
					mail_sort_config_item.Macro = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
                    
                    __mail_sort_config_temp.Add(mail_sort_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nmail_sort_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __mail_sort_config = __mail_sort_config_temp;
        }
        return __mail_sort_config;
    }
    /// <summary>
    /// Passing 0 never searches, so a row whose Id is 0 is returned only when it is the first row.
    /// </summary>
    public static mail_sort_config GetObj(SByte id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        mail_sort_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// Reached for any nonzero id without a match.
			return GetList()[0];
		}
        return item;
    }}
