/*
 * Loads mail_config.json into a cached list of mail templates and returns one by Id, falling back
 * to the first. Columns map by position: 0 Id, 1 Macro, 2 Title, 3 Info, 4 MailSortId, so
 * MailSortId is read last although it is declared second.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class mail_config{
    //非固定变量
    public Int32 Id;
    public SByte MailSortId;
    public string Macro = string.Empty;
    public string Title = string.Empty;
    public string Info = string.Empty;
    //方法
	public mail_config(){
    }


    static List<mail_config> __mail_config = null;
    public static List<mail_config>  GetList(bool isRef=false)
    {
        if (null == __mail_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("mail_config.json");
            List<mail_config> __mail_config_temp = new List<mail_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    mail_config mail_config_item = new mail_config();
                    mail_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					mail_config_item.Macro = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					mail_config_item.Title = __json_data_item[2] == null ? string.Empty : __json_data_item[2].ToString();
					mail_config_item.Info = __json_data_item[3] == null ? string.Empty : __json_data_item[3].ToString();
					// MailSortId is an SByte: a value outside -128..127 throws and removes the
					// whole mail row, not only this field.
					mail_config_item.MailSortId = __json_data_item[4] == null ? (System.SByte)0 : System.SByte.Parse(__json_data_item[4].ToString());
                    
                    __mail_config_temp.Add(mail_config_item);
                }
                catch (Exception ex)
                { 
                    // After this message the loop goes on, so one bad mail row does not stop the
                    // others from loading.
                    IncClass.tipWin("message:" + ex.Message + "\nmail_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __mail_config = __mail_config_temp;
        }
        return __mail_config;
    }
    public static mail_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // A caller that needs to detect a missing mail must compare the returned Id with the one
        // it asked for.
        mail_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
