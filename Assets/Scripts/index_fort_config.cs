/*
 * Keeps a lazily loaded, shared list of index_fort_config rows read from index_fort_config.json,
 * each holding only an Id, and resolves Ids to rows through that list.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class index_fort_config{
    //非固定变量
    public Int32 Id;
    //方法
	public index_fort_config(){
    }


    static List<index_fort_config> __index_fort_config = null;
    public static List<index_fort_config>  GetList(bool isRef=false)
    {
        if (null == __index_fort_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("index_fort_config.json");
            List<index_fort_config> __index_fort_config_temp = new List<index_fort_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    // Recorded before parsing so the popup can name the failing row. If the Id
                    // text is "x1", the message shows Key:x1.
                    __oneLine=__json_data_item[0].ToString();
                    index_fort_config index_fort_config_item = new index_fort_config();
                    index_fort_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __index_fort_config_temp.Add(index_fort_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nindex_fort_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __index_fort_config = __index_fort_config_temp;
        }
        return __index_fort_config;
    }
    public static index_fort_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Linear search over the whole list on every call: with N rows, a miss costs N comparisons
        // before the fallback.
        index_fort_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
