/*
 * Builds a static, lazily filled list of repairline_config entries, each holding only the Id from
 * column 0 of repairline_config.json, and resolves an Id to an entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class repairline_config
{
	public int Id;

	public repairline_config()
	{
	}

	public static List< repairline_config > GetList( bool isRef=false )
	{		
		if( __repairline_config == null || isRef )
		{
            string str = IncClass.getJosnStr("repairline_config.json");

			List<repairline_config> arr = new List<repairline_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					repairline_config info = new repairline_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nrepairline_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			// The field is set only after every row has been tried, so it never holds a half-built
			// list; rows that failed are simply absent.
			__repairline_config = arr;
		}
	 
		return __repairline_config; 
	}

	public static repairline_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		repairline_config item = GetList().Find( delegate( repairline_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< repairline_config > __repairline_config = null;
}
