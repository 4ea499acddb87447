/*
 * Xunit tests that pin down the string formats and rules of the map types. They cover how
 * `FastSplit` splits, how a map shares tile ids and indexes cells, and how tiles, walls, static
 * items and entities parse and print their property strings. They also cover how those types copy
 * and compare. Each test builds its objects directly and asserts on their fields.
 */
using System;
using HospitalMap;
using Xunit;

	public class FastSplitTests
	{
		[Fact]
		public void StringSplitKeepsInnerEmptyPartsAndDropsOneTrailing()
		{
			// Inner empty parts are kept, but the trailing separator yields no final empty part.
			Assert.Equal( new string[]{ "a", "", "b" }, FastSplit.StringSplit( "a,,b,", "," ) );
		}

		[Fact]
		public void StringSplitGivesTheInputAloneWhenItCannotSplit()
		{
			// An empty input, an empty separator, or a separator longer than the input all give a
			// single part holding the input unchanged.
			Assert.Equal( new string[]{ "" }, FastSplit.StringSplit( "", "," ) );
			Assert.Equal( new string[]{ "a,b" }, FastSplit.StringSplit( "a,b", "" ) );
			Assert.Equal( new string[]{ "a" }, FastSplit.StringSplit( "a", ",," ) );
		}
	}

	public class TileMapTests
	{
		/// <summary>
		/// No tile sizes are set here, only the 4x3 grid and its 12-slot id array.
		/// </summary>
		static TileMapVO NewMap()
		{
			TileMapVO map = new TileMapVO();
			map.m_width = 4;
			map.m_height = 3;
			map.m_tilesID = new int[12];
			return map;
		}

		static TileVO NewTile( string property )
		{
			TileVO tile = new TileVO();
			tile.Property = property;
			return tile;
		}

		[Fact]
		public void SetTileGivesEqualTilesOneIdAndADifferentTileANewOne()
		{
			TileMapVO map = NewMap();
			map.SetTile( NewTile( "1,2,False,0,0" ), 0, 0 );
			// (3, 2) is slot 2*4 + 3 = 11. Two separate but equal tiles share one id and one table
			// entry.
			map.SetTile( NewTile( "1,2,False,0,0" ), 3, 2 );
			Assert.Equal( map.m_tilesID[0], map.m_tilesID[11] );
			Assert.Single( map.m_mapTiles );

			// Only the third (block) field differs, which is enough for a new id.
			map.SetTile( NewTile( "1,2,True,0,0" ), 1, 0 );
			Assert.NotEqual( map.m_tilesID[0], map.m_tilesID[1] );
			Assert.Equal( 2, map.m_mapTiles.Count );
		}

		[Fact]
		public void CellsPastEitherEndGiveNullAndChangeNothing()
		{
			TileMapVO map = NewMap();
			// x = -1 is before the first column and y = 3 is past the last row of a height-3 map.
			map.SetTile( NewTile( "1,2,False,0,0" ), -1, 0 );
			map.SetTile( NewTile( "1,2,False,0,0" ), 0, 3 );
			Assert.Empty( map.m_mapTiles );
			Assert.Null( map.GetTile( -1, 0 ) );
			Assert.Null( map.GetTile( 0, 3 ) );
		}

		[Fact]
		public void GetIndexAndGetTileXYAreInverses()
		{
			// Only the width matters for indexing: 23 = 2*10 + 3.
			TileMapVO map = new TileMapVO();
			map.m_width = 10;
			int x, y;
			map.GetTileXY( 23, out x, out y );
			Assert.Equal( 23, map.GetIndex( 3, 2 ) );
			Assert.Equal( 3, x );
			Assert.Equal( 2, y );
		}

		[Fact]
		public void AddTileVOSkipsATakenIdWhenTheTableHasAGap()
		{
			TileMapVO map = NewMap();
			TileVO second = NewTile( "2,2,False,0,0" );
			map.m_mapTiles[0] = NewTile( "1,1,False,0,0" );
			map.m_mapTiles[2] = second;
			// With ids 0 and 2 taken, the new tile gets 3 rather than the free 1, and the tile
			// already at 2 is not replaced.
			Assert.Equal( 3, map.AddTileVO( NewTile( "3,3,False,0,0" ) ) );
			Assert.Same( second, map.m_mapTiles[2] );
		}

		[Fact]
		public void GetMapEntityGivesTheEntityUnderAnIndexOrNull()
		{
			TileMapVO map = NewMap();
			MapEntityVO entity = new MapEntityVO( "bed" );
			map.m_mapEntities[5] = entity;
			Assert.Same( entity, map.GetMapEntity( 5 ) );
			Assert.Null( map.GetMapEntity( 6 ) );
		}
	}

	public class TileTests
	{
		[Fact]
		public void PropertyReadsFiveOrFourParts()
		{
			TileVO tile = new TileVO();
			// The parts are read in order; the third is the block flag and the fourth the region
			// id.
			tile.Property = "3,4,True,7,2";
			Assert.Equal( "3,4,True,7,2", tile.Property );
			Assert.True( tile.m_block );
			Assert.Equal( 7, tile.m_regionID );

			// With the fifth part missing, `m_photoRegionID` reads as 0.
			tile.Property = "3,4,False,7";
			Assert.Equal( 0, tile.m_photoRegionID );
			Assert.False( tile.m_block );
		}

		[Fact]
		public void WallPropertyRoundTripsDropsEmptySegmentsAndKeepsWallsOnEmptyInput()
		{
			TileVO tile = new TileVO();
			// Walls are separated by '|', each wall being "type,entity".
			tile.WallProperty = "1,-1|9,3";
			Assert.Equal( "1,-1|9,3", tile.WallProperty );

			// Empty segments are dropped rather than becoming walls.
			tile.WallProperty = "|2,5||";
			Assert.Equal( "2,5", tile.WallProperty );

			// An empty string leaves the walls from the previous set in place.
			tile.WallProperty = "";
			Assert.Single( tile.m_walls );
		}

		[Fact]
		public void CopySharesNoWallWithTheOriginal()
		{
			TileVO tile = new TileVO();
			tile.Property = "3,4,True,7,2";
			tile.WallProperty = "1,-1|9,3";
			TileVO copy = new TileVO( tile );
			// `==` compares tiles by value, so a copy equals its original.
			Assert.True( copy == tile );

			// Changing a wall of the copy must not reach the original's walls.
			copy.m_walls[0].m_type = 5;
			Assert.Equal( 1, tile.m_walls[0].m_type );
		}

		[Fact]
		public void TilesThatDifferOnlyInWallsAreNotEqualAndEqualTilesHashAlike()
		{
			TileVO a = new TileVO();
			TileVO b = new TileVO();
			a.WallProperty = "1,-1";
			b.WallProperty = "9,3";
			Assert.True( a != b );

			b.WallProperty = "1,-1";
			Assert.True( a == b );
			// Tiles that compare equal must hash alike, as any hash-based lookup of them depends
			// on it.
			Assert.Equal( a.GetHashCode(), b.GetHashCode() );
		}
	}

	public class TileWallTests
	{
		[Fact]
		public void PropertySetsTypeAndEntity()
		{
			TileWallVO wall = new TileWallVO();
			wall.Property = "9,3";
			Assert.Equal( 9, wall.m_type );
			Assert.Equal( 3, wall.m_entity );
		}

		[Fact]
		public void OnlyTypesOneAndNineAreMirrors()
		{
			// Types 1 and 9 are mirrors, so walls "1,-1" and "9,3" used elsewhere are mirror
			// walls.
			TileWallVO wall = new TileWallVO();
			wall.m_type = 1;
			Assert.True( wall.IsMirror );
			wall.m_type = 9;
			Assert.True( wall.IsMirror );
			wall.m_type = 2;
			Assert.False( wall.IsMirror );
		}
	}

	public class StaticItemTests
	{
		/// <summary>
		/// The fifth and sixth parts are the x and y position, as the copy test shows.
		/// </summary>
		const string TWELVE = "12,3,1,2,4,5,2,3,7,True,False,True";

		[Fact]
		public void PropertyRoundTripsAllTwelveValues()
		{
			StaticItemVO item = new StaticItemVO();
			item.Property = TWELVE;
			Assert.Equal( TWELVE, item.Property );
			Assert.Equal( 2, item.m_dir );
			Assert.Equal( 4, item.m_x );
			Assert.True( item.m_block );
			Assert.False( item.m_enable );
		}

		[Fact]
		public void PropertyWithFewerThanTwelvePartsThrows()
		{
			StaticItemVO item = new StaticItemVO();
			// Eleven parts are one too few and make the setter throw.
			Assert.Throws<IndexOutOfRangeException>( () => item.Property = "12,3,1,2,4,5,2,3,7,True,False" );
		}

		[Fact]
		public void CopyToAnotherCellKeepsEveryFieldButThePosition()
		{
			StaticItemVO item = new StaticItemVO();
			item.Property = TWELVE;
			item.m_roomID = "ward";
			// Only the fifth and sixth values change to 6 and 7. `m_roomID`, which is not part of
			// `Property`, is carried over too.
			StaticItemVO copy = new StaticItemVO( item, 6, 7 );
			Assert.Equal( "12,3,1,2,6,7,2,3,7,True,False,True", copy.Property );
			Assert.Equal( "ward", copy.m_roomID );
		}
	}

	public class MapEntityTests
	{
		[Fact]
		public void PropertySetsOffsetsAndScaleAndReadsBack()
		{
			MapEntityVO entity = new MapEntityVO();
			// Parts are x offset, y offset and scale.
			entity.Property = "4,-2,1.5";
			Assert.Equal( 4, entity.m_offsetX );
			Assert.Equal( -2, entity.m_offsetY );
			Assert.Equal( 1.5f, entity.m_scale );
			Assert.Equal( "4,-2,1.5", entity.Property );

			// A culture that writes "1,5" must not change the saved string.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			try
			{
				// Under German formatting a culture-aware parse would read "1.5" differently and
				// print "1,5". This checks that both directions ignore the current culture, and
				// the finally block restores the old culture for other tests.
				System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo( "de-DE" );
				MapEntityVO loaded = new MapEntityVO();
				loaded.Property = entity.Property;
				Assert.Equal( 1.5f, loaded.m_scale );
				Assert.Equal( "4,-2,1.5", loaded.Property );
			}
			finally
			{
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void APrefabNameMakesAPrefabAndNoneAnImage()
		{
			MapEntityVO prefab = new MapEntityVO( "bed" );
			// Giving offsets marks an image, while a name alone marks a prefab.
			MapEntityVO image = new MapEntityVO( "floor", 0, 0 );
			Assert.True( prefab.IsPrefab );
			Assert.False( prefab.IsImage );
			Assert.True( image.IsImage );
			Assert.False( image.IsPrefab );
		}

		[Fact]
		public void EqualityHandlesNullsAndComparesTheRealImageName()
		{
			MapEntityVO a = new MapEntityVO( "floor", 1, 2 );
			MapEntityVO b = new MapEntityVO( "floor", 1, 2 );
			MapEntityVO none = null;
			// A null on either side of `==` must give a result instead of throwing.
			Assert.True( none == null );
			Assert.False( a == none );
			Assert.False( none == a );

			// `m_realImageName` takes part in equality even when name and offsets match.
			b.m_realImageName = "floor_2";
			Assert.False( a == b );
		}
	}
