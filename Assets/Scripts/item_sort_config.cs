/*
 * Loads item_sort_config.json into a cached list mapping column 0 to Id and column 1 to Name, and
 * returns the row for an Id, with the first row as the default.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class item_sort_config{
    //非固定变量
    public Int32 Id;
    public string Name = string.Empty;
    //方法
	public item_sort_config(){
    }


    static List<item_sort_config> __item_sort_config = null;
    public static List<item_sort_config>  GetList(bool isRef=false)
    {
        if (null == __item_sort_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("item_sort_config.json");
            List<item_sort_config> __item_sort_config_temp = new List<item_sort_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    item_sort_config item_sort_config_item = new item_sort_config();
                    item_sort_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					// When the element compares equal to null, Name becomes the empty string, the
					// same as its initial value, so Name is never null.
					item_sort_config_item.Name = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
                    
                    __item_sort_config_temp.Add(item_sort_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nitem_sort_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __item_sort_config = __item_sort_config_temp;
        }
        return __item_sort_config;
    }
    public static item_sort_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // When two rows share an Id, the one nearer the start of the JSON array is returned.
        item_sort_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// An empty list makes this index throw ArgumentOutOfRangeException.
			return GetList()[0];
		}
        return item;
    }}
