/*
 * Reads index_fort_rule_config.json into a static list of Id-only rows on first use and answers
 * lookups by Id, returning the first row when no match exists.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class index_fort_rule_config{
    //非固定变量
    public Int32 Id;
    //方法
	public index_fort_rule_config(){
    }


    static List<index_fort_rule_config> __index_fort_rule_config = null;
    public static List<index_fort_rule_config>  GetList(bool isRef=false)
    {
        if (null == __index_fort_rule_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("index_fort_rule_config.json");
            List<index_fort_rule_config> __index_fort_rule_config_temp = new List<index_fort_rule_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            // Count is the number of rows in the top-level JSON array. An empty array leaves an
            // empty cached list, after which GetObj fails at index 0.
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    index_fort_rule_config index_fort_rule_config_item = new index_fort_rule_config();
                    // GetObj(0) returns the first row without searching, so a row whose Id is 0 is
                    // reachable that way only when it is the first row.
                    index_fort_rule_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __index_fort_rule_config_temp.Add(index_fort_rule_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nindex_fort_rule_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __index_fort_rule_config = __index_fort_rule_config_temp;
        }
        return __index_fort_rule_config;
    }
    public static index_fort_rule_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        index_fort_rule_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// A miss returns row zero, the same result as GetObj(0).
			return GetList()[0];
		}
        return item;
    }}
