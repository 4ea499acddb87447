/*
 * Builds a 4x3 map with one shared wall tile across the top row and copied floor tiles below, one
 * static item and two entities. It saves the map as XML with `XmlSerializer` to the single path
 * argument, reads the same file back into a new map and prints its cell ids, tile table, items and
 * entities. Returns 1 on a wrong argument count, otherwise 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

	/// <summary>
	/// The caller's part: builds a small map, saves it as XML to the path given, loads it back
	/// from that file and prints what came back.
	/// </summary>
	public class Program
	{
		public static int Main( string[] args )
		{
			if( args.Length != 1 ){
				Console.Error.WriteLine( "usage: dotnet run --project example -- map.xml" );
				return 1;
			}

			TileMapVO map = new TileMapVO();
			map.m_width = 4;
			map.m_height = 3;
			map.m_tileWidth = 64;
			map.m_tileHeight = 32;
			// The id array holds one slot per cell, here 4*3 = 12, and the tests read the ids
			// `SetTile` assigned out of it.
			map.m_tilesID = new int[map.m_width * map.m_height];

			TileVO floor = new TileVO();
			floor.Property = "0,-1,False,1,0";
			TileVO mirrorWall = new TileVO();
			mirrorWall.Property = "0,1,True,1,0";
			mirrorWall.WallProperty = "1,-1|9,3";
			for( int y=0; y<map.m_height; ++y ){
				for( int x=0; x<map.m_width; ++x ){
					// The top row gets the same `mirrorWall` instance and the other rows fresh
					// copies of `floor`. Since equal tiles share one id, the printed grid should
					// show one id across row 0 and another across rows 1 and 2.
					map.SetTile( y == 0 ? mirrorWall : new TileVO( floor ), x, y );
				}
			}

			StaticItemVO bed = new StaticItemVO( 1, 1, 2, 1 );
			bed.m_entity = 12;
			bed.m_dir = 2;
			bed.m_block = true;
			bed.m_roomID = "ward";
			map.m_staticItems.Add( bed );

			// The three-argument form makes an image entity and the one-name form a prefab. Key 12
			// is the same number as the bed's `m_entity`.
			map.m_mapEntities[0] = new MapEntityVO( "floor_tile", 0, -16 );
			map.m_mapEntities[12] = new MapEntityVO( "bed" );

			// One serializer both writes and reads the file.
			XmlSerializer serializer = new XmlSerializer( typeof(TileMapVO) );
			// Disposing the writer flushes and closes the file before it is reopened for reading.
			using( StreamWriter writer = new StreamWriter( args[0] ) ){
				serializer.Serialize( writer, map );
			}

			TileMapVO loaded;
			using( StreamReader reader = new StreamReader( args[0] ) ){
				loaded = (TileMapVO)serializer.Deserialize( reader );
			}

			Console.WriteLine( "Map {0}x{1} read back from {2}", loaded.m_width, loaded.m_height, args[0] );
			for( int y=0; y<loaded.m_height; ++y ){
				List<string> row = new List<string>();
				for( int x=0; x<loaded.m_width; ++x ){
					// `GetIndex` turns (x, y) into the slot y*width + x, so for a width of 4, cell
					// (3, 2) reads slot 11.
					row.Add( loaded.m_tilesID[loaded.GetIndex( x, y )].ToString() );
				}
				Console.WriteLine( "  " + string.Join( " ", row ) );
			}
			foreach( int id in loaded.m_mapTiles.Keys ){
				Console.WriteLine( "Tile {0}: {1} walls: {2}", id, loaded.m_mapTiles[id].Property, loaded.m_mapTiles[id].WallProperty );
			}
			foreach( StaticItemVO item in loaded.m_staticItems ){
				Console.WriteLine( "Item in room {0}: {1}", item.m_roomID, item.Property );
			}
			foreach( int index in loaded.m_mapEntities.Keys ){
				MapEntityVO entity = loaded.GetMapEntity( index );
				Console.WriteLine( "Entity {0}: {1} {2}", index, entity.IsPrefab ? "prefab" : "image", entity );
			}
			return 0;
		}
	}
