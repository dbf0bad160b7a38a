/*
 * Loads planet rows from planet_config.json into planet_config objects and looks them up by Id.
 * Each row is a JSON array read by position: column 0 is the Id, and columns 1 to 16 fill the
 * remaining fields in the order they are declared. GetList caches the parsed list in a static
 * field, and GetObj searches that cached list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class planet_config
{
	public int Id;
	public string Name = string.Empty;
	public sbyte Map_Area_Id;
	public string To_Planet_Arr = string.Empty;
	public int GuildId;
	public sbyte Map_Sort_Id;
	public string Pic = string.Empty;
	public string BgPic = string.Empty;
	public int BattleMapId;
	public int PicWidth;
	public int PicHeight;
	public int MapX;
	public int MapY;
	public int MapZ;
	public string EffInfo = string.Empty;
	public int Explore_Time;
	public int NoRange;

	public planet_config()
	{
	}

	/// <summary>
	/// Passing isRef as true rebuilds the list from the JSON even when one is cached; the new list
	/// replaces the field, while lists returned earlier are left as they were.
	/// </summary>
	public static List< planet_config > GetList( bool isRef=false )
	{		
		if( __planet_config == null || isRef )
		{
            string str = IncClass.getJosnStr("planet_config.json");

			List<planet_config> arr = new List<planet_config>();
			// JsonMapper.ToObject runs outside the per-row try, so text that is not valid JSON
			// throws out of GetList and the static field keeps its previous value.
			JsonData json = JsonMapper.ToObject( str );

			string strId = "null";
			for( int i=0; i<json.Count; i++ )
			{
				JsonData jd = json[i];
				try
				{
					strId = jd[ 0 ].ToString();
					planet_config info = new planet_config();
					info.Id = jd[ 0 ] == null ? 0 : int.Parse( jd[ 0 ].ToString() );
					info.Name = jd[ 1 ] == null ? string.Empty : ( jd[ 1 ].ToString() );
					// sbyte.Parse accepts only -128 to 127; a value such as 200 throws
					// OverflowException, and the whole row is skipped.
					info.Map_Area_Id = jd[ 2 ] == null ? (sbyte)0 : sbyte.Parse( jd[ 2 ].ToString() );
					info.To_Planet_Arr = jd[ 3 ] == null ? string.Empty : ( jd[ 3 ].ToString() );
					info.GuildId = jd[ 4 ] == null ? 0 : int.Parse( jd[ 4 ].ToString() );
					info.Map_Sort_Id = jd[ 5 ] == null ? (sbyte)0 : sbyte.Parse( jd[ 5 ].ToString() );
					info.Pic = jd[ 6 ] == null ? string.Empty : ( jd[ 6 ].ToString() );
					info.BgPic = jd[ 7 ] == null ? string.Empty : ( jd[ 7 ].ToString() );
					info.BattleMapId = jd[ 8 ] == null ? 0 : int.Parse( jd[ 8 ].ToString() );
					info.PicWidth = jd[ 9 ] == null ? 0 : int.Parse( jd[ 9 ].ToString() );
					info.PicHeight = jd[ 10 ] == null ? 0 : int.Parse( jd[ 10 ].ToString() );
					info.MapX = jd[ 11 ] == null ? 0 : int.Parse( jd[ 11 ].ToString() );
					info.MapY = jd[ 12 ] == null ? 0 : int.Parse( jd[ 12 ].ToString() );
					info.MapZ = jd[ 13 ] == null ? 0 : int.Parse( jd[ 13 ].ToString() );
					info.EffInfo = jd[ 14 ] == null ? string.Empty : ( jd[ 14 ].ToString() );
					info.Explore_Time = jd[ 15 ] == null ? 0 : int.Parse( jd[ 15 ].ToString() );
					info.NoRange = jd[ 16 ] == null ? 0 : int.Parse( jd[ 16 ].ToString() );

					arr.Add( info );
				}
				catch( Exception e )
				{
					IncClass.tipWin( "message:" + e.Message + "\nplanet_config配置有错误数据\n Key:" + strId + "  数据配置有误" );
				}
			}

			__planet_config = arr;
		}
	 
		return __planet_config; 
	}

	public static planet_config GetObj( int id )
	{
		if( id == 0 )
			return GetList()[ 0 ];
		planet_config item = GetList().Find( delegate( planet_config n ) { return n.Id == id; } );
		if( item == null )
			return GetList()[ 0 ];

		return item;
	}
	private static List< planet_config > __planet_config = null;
}
