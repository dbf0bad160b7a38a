/*
 * Loads language_config.json into a cached list of text rows and returns one by Id. Columns map by
 * position: 0 Id, 1 Macro, 2 Fashion, 3 Note, 4 Name, 5 Info, 6 Info_Tw, and every column except
 * Id is kept as a string.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class language_config{
    //非固定变量
    public Int32 Id;
    public string Macro = string.Empty;
    public string Fashion = string.Empty;
    public string Note = string.Empty;
    public string Name = string.Empty;
    public string Info = string.Empty;
    public string Info_Tw = string.Empty;
    //方法
	public language_config(){
    }


    static List<language_config> __language_config = null;
    public static List<language_config>  GetList(bool isRef=false)
    {
        if (null == __language_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("language_config.json");
            List<language_config> __language_config_temp = new List<language_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    language_config language_config_item = new language_config();
                    // Id is the only parsed column, so apart from a row that is too short, only
                    // bad Id text can drop a row; the six string columns accept any value.
                    language_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					language_config_item.Macro = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					language_config_item.Fashion = __json_data_item[2] == null ? string.Empty : __json_data_item[2].ToString();
					language_config_item.Note = __json_data_item[3] == null ? string.Empty : __json_data_item[3].ToString();
					language_config_item.Name = __json_data_item[4] == null ? string.Empty : __json_data_item[4].ToString();
					language_config_item.Info = __json_data_item[5] == null ? string.Empty : __json_data_item[5].ToString();
					language_config_item.Info_Tw = __json_data_item[6] == null ? string.Empty : __json_data_item[6].ToString();
                    
                    __language_config_temp.Add(language_config_item);
                }
                catch (Exception ex)
                { 
                    // The key in the message is the raw column 0 text, which lets a failing text
                    // entry be found in the JSON.
                    IncClass.tipWin("message:" + ex.Message + "\nlanguage_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __language_config = __language_config_temp;
        }
        return __language_config;
    }
    public static language_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Lookup is by numeric Id only; the Macro column is not searched.
        language_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
