/*
 * Turns the rows of pay_rebate_config.json into a list of objects that carry only an Id, and finds
 * one by that Id. GetList parses the JSON on first use and keeps the result in a static field, so
 * later calls reuse it unless a reload is requested. GetObj searches that list and falls back to
 * its first row when nothing matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class pay_rebate_config
{
	public int Id;

	public pay_rebate_config()
	{
	}

	public static List< pay_rebate_config > GetList( bool isRef=false )
	{		
		if( __pay_rebate_config == null || isRef )
		{
            string str = IncClass.getJosnStr("pay_rebate_config.json");

			List<pay_rebate_config> arr = new List<pay_rebate_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					pay_rebate_config info = new pay_rebate_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					// The row is skipped and the loop goes on, so one bad row does not stop the
					// rest from loading.
					IncClass.tipWin( "message:" + e.Message + "\npay_rebate_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__pay_rebate_config = arr;
		}
	 
		return __pay_rebate_config; 
	}

	public static pay_rebate_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		pay_rebate_config item = GetList().Find( delegate( pay_rebate_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< pay_rebate_config > __pay_rebate_config = null;
}
