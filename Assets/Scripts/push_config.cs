/*
 * Loads push_config.json rows into objects with an Id and three text columns, caches them on first
 * use, and returns one by Id with the first row as fallback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class push_config
{
	public int Id;
	public string Macro = string.Empty;
	public string Title = string.Empty;
	public string Info = string.Empty;

	public push_config()
	{
	}

	public static List< push_config > GetList( bool isRef=false )
	{		
		if( __push_config == null || isRef )
		{
            string str = IncClass.getJosnStr("push_config.json");

			List<push_config> arr = new List<push_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					push_config info = new push_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					// A JSON null in columns 1 to 3 is stored as string.Empty; any other value is
					// kept as its ToString text, numbers included.
					info.Macro = jd[ 1 ] == null ? string.Empty : ( jd[ 1 ].ToString() );
					info.Title = jd[ 2 ] == null ? string.Empty : ( jd[ 2 ].ToString() );
					info.Info = jd[ 3 ] == null ? string.Empty : ( jd[ 3 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\npush_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__push_config = arr;
		}
	 
		return __push_config; 
	}

	public static push_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		// Find checks the rows in list order, so each call costs one pass over the list.
		push_config item = GetList().Find( delegate( push_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< push_config > __push_config = null;
}
