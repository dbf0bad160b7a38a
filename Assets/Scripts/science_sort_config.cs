/*
 * Caches the Id column of science_sort_config.json as science_sort_config objects and hands back
 * one by Id, or the first one when the Id is 0 or unmatched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class science_sort_config
{
	public int Id;

	public science_sort_config()
	{
	}

	public static List< science_sort_config > GetList( bool isRef=false )
	{		
		if( __science_sort_config == null || isRef )
		{
            // Reached only on the first call or when isRef is true; the text comes from
            // IncClass.getJosnStr for this file name.
            string str = IncClass.getJosnStr("science_sort_config.json");

			List<science_sort_config> arr = new List<science_sort_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					science_sort_config info = new science_sort_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nscience_sort_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__science_sort_config = arr;
		}
	 
		return __science_sort_config; 
	}

	public static science_sort_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		science_sort_config item = GetList().Find( delegate( science_sort_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< science_sort_config > __science_sort_config = null;
}
