/*
 * Loads science_config.json into a cached list of science_config rows with an Id, a sort id, three
 * text fields and a position, and finds a row by Id. Fields are filled from row columns 0 to 5 in
 * declaration order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class science_config
{
	public int Id;
	public int ScienceSortId;
	public string Name = string.Empty;
	public string Info = string.Empty;
	public string Pic = string.Empty;
	public int Position;

	public science_config()
	{
	}

	public static List< science_config > GetList( bool isRef=false )
	{		
		if( __science_config == null || isRef )
		{
            string str = IncClass.getJosnStr("science_config.json");

			List<science_config> arr = new List<science_config>();
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					science_config info = new science_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					info.ScienceSortId = jd[ 1 ] == null ? 0 : int.Parse( jd[ 1 ].ToString() );
					info.Name = jd[ 2 ] == null ? string.Empty : ( jd[ 2 ].ToString() );
					info.Info = jd[ 3 ] == null ? string.Empty : ( jd[ 3 ].ToString() );
					info.Pic = jd[ 4 ] == null ? string.Empty : ( jd[ 4 ].ToString() );
					// int.Parse rejects fractional text, so a Position such as 2.5 throws
					// FormatException and the row is dropped after the message.
					info.Position = jd[ 5 ] == null ? 0 : int.Parse( jd[ 5 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nscience_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__science_config = arr;
		}
	 
		return __science_config; 
	}

	/// <summary>
	/// Lookups scan the cached list; if the list is still null, GetList loads it first.
	/// </summary>
	public static science_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		science_config item = GetList().Find( delegate( science_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< science_config > __science_config = null;
}
