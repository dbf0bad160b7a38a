/*
 * Reads prize_goods_config.json into a cached list of objects holding just an Id, and returns a
 * row by Id. GetObj goes through GetList, which parses the JSON only when the static field is
 * still null or a reload is asked for.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class prize_goods_config
{
	public int Id;

	public prize_goods_config()
	{
	}

	public static List< prize_goods_config > GetList( bool isRef=false )
	{		
		if( __prize_goods_config == null || isRef )
		{
            string str = IncClass.getJosnStr("prize_goods_config.json");

			List<prize_goods_config> arr = new List<prize_goods_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					prize_goods_config info = new prize_goods_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nprize_goods_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__prize_goods_config = arr;
		}
	 
		return __prize_goods_config; 
	}

	/// <summary>
	/// Id 0 and unknown Ids both yield the first row. For example, with Ids [3, 8], GetObj(8) gives
	/// the second row, while GetObj(0) and GetObj(5) give the row with Id 3.
	/// </summary>
	public static prize_goods_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		prize_goods_config item = GetList().Find( delegate( prize_goods_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< prize_goods_config > __prize_goods_config = null;
}
