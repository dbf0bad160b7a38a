/*
 * Reads item_goods_config.json into a shared, lazily built list of entries that each keep only an
 * Id, and returns the entry with a given Id or the first entry.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class item_goods_config{
    //非固定变量
    public Int32 Id;
    //方法
	public item_goods_config(){
    }


    static List<item_goods_config> __item_goods_config = null;
    public static List<item_goods_config>  GetList(bool isRef=false)
    {
        // The list is built once and reused, and it is rebuilt from the JSON each time isRef is
        // passed as true.
        if (null == __item_goods_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("item_goods_config.json");
            List<item_goods_config> __item_goods_config_temp = new List<item_goods_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    item_goods_config item_goods_config_item = new item_goods_config();
                    // Int32 range applies here: "2147483648" throws OverflowException and the row
                    // is skipped.
                    item_goods_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
                    
                    __item_goods_config_temp.Add(item_goods_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nitem_goods_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __item_goods_config = __item_goods_config_temp;
        }
        return __item_goods_config;
    }
    public static item_goods_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        item_goods_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			// The fallback also covers a row lost while loading: asking for its Id yields the
			// first row.
			return GetList()[0];
		}
        return item;
    }}
