/*
 * Loads science_up_config.json into a static list of Id-only science_up_config objects and
 * resolves an Id to an entry, falling back to the first entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class science_up_config
{
	public int Id;

	public science_up_config()
	{
	}

	public static List< science_up_config > GetList( bool isRef=false )
	{		
		if( __science_up_config == null || isRef )
		{
            string str = IncClass.getJosnStr("science_up_config.json");

			List<science_up_config> arr = new List<science_up_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					science_up_config info = new science_up_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nscience_up_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			// Replacing the field with a fresh list on reload means rows removed from the JSON
			// disappear from later lookups, while lists obtained before the reload keep the old
			// rows.
			__science_up_config = arr;
		}
	 
		return __science_up_config; 
	}

	public static science_up_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		science_up_config item = GetList().Find( delegate( science_up_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< science_up_config > __science_up_config = null;
}
