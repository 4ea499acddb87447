/*
 * Round-trips maps through `XmlSerializer` in memory and checks that cell ids, tiles with walls,
 * static items and entities come back equal. A second case checks that an empty entity table still
 * lets the tile data load.
 */
using System.IO;
using System.Xml.Serialization;
using Xunit;

	public class SaveLoadTests
	{
		static TileMapVO SaveAndLoad( TileMapVO map )
		{
			XmlSerializer serializer = new XmlSerializer( typeof(TileMapVO) );
			// A `StringWriter` keeps the XML in memory, so no file is touched.
			StringWriter writer = new StringWriter();
			serializer.Serialize( writer, map );
			return (TileMapVO)serializer.Deserialize( new StringReader( writer.ToString() ) );
		}

		[Fact]
		public void SavedMapLoadsWithItsTilesItemsAndEntities()
		{
			TileMapVO map = new TileMapVO();
			map.m_width = 3;
			map.m_height = 2;
			map.m_tilesID = new int[6];
			TileVO walled = new TileVO();
			walled.Property = "5,6,True,2,1";
			walled.WallProperty = "1,-1|9,3";
			for( int i=0; i<6; ++i ){
				// Only slot 4, cell (1, 1), gets the walled tile, and the five default tiles share
				// one id. That yields "0,0,0,0,1,0".
				map.SetTile( i == 4 ? walled : new TileVO(), map.GetTileX( i ), map.GetTileY( i ) );
			}
			StaticItemVO item = new StaticItemVO( 1, 0, 2, 1 );
			item.m_entity = 12;
			item.m_dir = 2;
			item.m_roomID = "ward";
			map.m_staticItems.Add( item );
			MapEntityVO entity = new MapEntityVO( "bed", 4, -2 );
			entity.m_realImageName = "bed_1";
			map.m_mapEntities[12] = entity;

			TileMapVO loaded = SaveAndLoad( map );

			// `TileIDProperty` lists the cell ids comma-separated in slot order.
			Assert.Equal( "0,0,0,0,1,0", loaded.TileIDProperty );
			for( int i=0; i<6; ++i ){
				// For width 3, i % 3 and i / 3 give the x and y of slot i.
				Assert.True( map.GetTile( i % 3, i / 3 ) == loaded.GetTile( i % 3, i / 3 ) );
			}
			Assert.Equal( item.Property, loaded.m_staticItems[0].Property );
			Assert.Equal( "ward", loaded.m_staticItems[0].m_roomID );
			// Equality includes `m_realImageName`, so that field must survive the round trip.
			Assert.True( entity == loaded.GetMapEntity( 12 ) );
		}

		[Fact]
		public void MapWithoutEntitiesLoadsTheTilesAfterThem()
		{
			TileMapVO map = new TileMapVO();
			map.m_width = 2;
			map.m_height = 1;
			map.m_tilesID = new int[2];
			TileVO tile = new TileVO();
			tile.WallProperty = "9,3";
			// The default tile takes id 0 and the walled tile id 1, hence "0,1".
			map.SetTile( new TileVO(), 0, 0 );
			map.SetTile( tile, 1, 0 );

			TileMapVO loaded = SaveAndLoad( map );

			Assert.Empty( loaded.m_mapEntities );
			Assert.Equal( "0,1", loaded.TileIDProperty );
			Assert.True( tile == loaded.GetTile( 1, 0 ) );
		}
	}
