/*
 * Loads item_config.json into a cached list of item rows and returns one by Id, falling back to
 * the first row. Each row is a 12-column array: 0 Id, 1 Icon, 2 Item_Sort_Id, 3 Rank, 4 ItemInfo,
 * 5 ItemName, 6 SellPrice, 7 IsUse, 8 Num, 9 MinNum, 10 MaxNum, 11 Way. Columns are read strictly
 * by index, so adding a column to the data shifts every later field.
 */
using System;
using System.Collections.Generic;
using LitJson;
public class item_config{
    //非固定变量
    public Int32 Id;
    public Int32 Item_Sort_Id;
    public Int32 Rank;
    public Int32 SellPrice;
    public bool IsUse;
    public Int32 Num;
    public Int32 MinNum;
    public Int32 MaxNum;
    public string Icon = string.Empty;
    public string ItemInfo = string.Empty;
    public string ItemName = string.Empty;
    public string Way = string.Empty;
    //方法
	public item_config(){
    }


    static List<item_config> __item_config = null;
    public static List<item_config>  GetList(bool isRef=false)
    {
        if (null == __item_config || isRef)
        {
            string __file_content = IncClass.getJosnStr("item_config.json");
            List<item_config> __item_config_temp = new List<item_config>();
            JsonData __json_data = JsonMapper.ToObject(__file_content);
            string __oneLine="null";
            for (int i = 0; i < __json_data.Count; i++)
            {
                JsonData __json_data_item = __json_data[i];
                try
                {
                    __oneLine=__json_data_item[0].ToString();
                    item_config item_config_item = new item_config();
                    item_config_item.Id = __json_data_item[0] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[0].ToString());
					// String columns keep the value's ToString text, so a number here, such as 5,
					// becomes "5".
					item_config_item.Icon = __json_data_item[1] == null ? string.Empty : __json_data_item[1].ToString();
					item_config_item.Item_Sort_Id = __json_data_item[2] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[2].ToString());
					item_config_item.Rank = __json_data_item[3] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[3].ToString());
					item_config_item.ItemInfo = __json_data_item[4] == null ? string.Empty : __json_data_item[4].ToString();
					item_config_item.ItemName = __json_data_item[5] == null ? string.Empty : __json_data_item[5].ToString();
					item_config_item.SellPrice = __json_data_item[6] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[6].ToString());
					// Only the exact text "1" sets IsUse. "0", "2", "true" and "True" all give
					// false, and none of them throws.
					item_config_item.IsUse = __json_data_item[7] == null ? false : __json_data_item[7].ToString() == "1";
					item_config_item.Num = __json_data_item[8] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[8].ToString());
					item_config_item.MinNum = __json_data_item[9] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[9].ToString());
					// A row with fewer than 12 entries throws at the first missing index and is
					// dropped as a whole.
					item_config_item.MaxNum = __json_data_item[10] == null ? (System.Int32)0 : System.Int32.Parse(__json_data_item[10].ToString());
					item_config_item.Way = __json_data_item[11] == null ? string.Empty : __json_data_item[11].ToString();
                    
                    __item_config_temp.Add(item_config_item);
                }
                catch (Exception ex)
                { 
                    IncClass.tipWin("message:" + ex.Message + "\nitem_config配置有错误数据\n Key:"+__oneLine+"  数据配置有误");                 
                }
            }
            __item_config = __item_config_temp;
        }
        return __item_config;
    }
    public static item_config GetObj(Int32 id)
    {
        if(id == 0)
        {
            return GetList()[0];
        }
        // Searches by Id only; Item_Sort_Id and the other columns play no part in the lookup.
        item_config item = GetList().Find(n => id == n.Id);
		if(item == null)
		{
			return GetList()[0];
		}
        return item;
    }}
