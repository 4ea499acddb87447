/*
 * Stores a tile grid in row-major order. m_tilesID holds one key per cell into m_mapTiles, so
 * tiles with identical content are stored once and shared. XML receives the dimensions, static
 * items, entity map and tile table directly, while the cell keys travel through TileIDProperty as
 * a comma list. GetIndex and GetTileX/GetTileY convert between cells and indices, and SetTile
 * deduplicates tiles through AddTileVO.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using HospitalMap;

	[System.Serializable]
	public class TileMapVO
	{
		public int m_width;
		public int m_height;
		public int m_tileWidth;
		public int m_tileHeight;
		public int m_xOffset;
		public int m_yOffset;

		[XmlIgnore]
		[System.Obsolete("Use 'm_tilesID' instead")]
		public TileVO[] m_tiles;

		public List<StaticItemVO> m_staticItems;
		public SerializableDictionary<int, MapEntityVO> m_mapEntities;

		[XmlIgnore]
		public int[] m_tilesID;
		public SerializableDictionary<int, TileVO> m_mapTiles;

		public string TileIDProperty {
			get {
				StringBuilder sb = new StringBuilder();
				for( int i=0; i<m_tilesID.Length; ++i ){
					if( i == 0)
					{
						sb.Append(m_tilesID[i]);
					}else{
						sb.Append( "," + m_tilesID[i].ToString() );
					}
				}
				return sb.ToString();
			} set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

                string[] pro = HospitalMap.FastSplit.StringSplit(value, ",");
				m_tilesID = new int[pro.Length];
				for( int i=0; i<pro.Length; ++i ){
					m_tilesID[i] = int.Parse( pro[i] );
				}
			}
		}

		public TileMapVO()
		{
			m_width = 0;
			m_height = 0;
			m_tileWidth = 0;
			m_tileHeight = 0;

			m_xOffset = 0;
			m_yOffset = 0;

			m_staticItems = new List<StaticItemVO>();
			m_mapEntities = new SerializableDictionary<int, MapEntityVO>();

			m_tilesID = null;
			m_mapTiles = new SerializableDictionary<int, TileVO>();
		}

		/// <summary>
		/// For example, (3,2) on a width-10 map gives 23. x is not range-checked here, so (10,0)
		/// gives 10, which is also the index of (0,1).
		/// </summary>
		public int GetIndex(int x, int y)
		{
			return m_width * y + x;
		}

		public TileVO GetTile(int x, int y)
		{
			int i = GetIndex ( x, y);
			// Only the flattened index is checked. Null comes back for an index outside the key
			// array or for a key missing from the table, and m_tilesID must already be set.
			if (i < 0 || i > (m_tilesID.Length - 1))
			{
				return null;
			}

			int id = m_tilesID [i];
			if (m_mapTiles.ContainsKey (id)) {
				return m_mapTiles[ id ];
			}
			return null;
		}

		public void SetTile(TileVO tile, int x, int y)
		{
			int i = GetIndex ( x, y);
			if (i < 0 || i > (m_tilesID.Length - 1))
			{
				return;
			}

			m_tilesID[ i ] = AddTileVO (tile);
		}

		/// <summary>
		/// The == below uses TileVO's content equality, so an equal tile reuses its existing key. A
		/// new key starts at the table's count and rises until it finds a free one; for example,
		/// with keys {0,2} the count 2 is taken, so the tile gets 3.
		/// </summary>
		public int AddTileVO(TileVO tile)
		{
			if (m_mapTiles == null)
			{
				m_mapTiles = new SerializableDictionary<int, TileVO> ();
			}
			//合并
			foreach (int id in m_mapTiles.Keys) {
				if (m_mapTiles[ id ] == tile) {
					return id;
				}
			}
			//新增
			int newID = m_mapTiles.Keys.Count;
			for (; m_mapTiles.ContainsKey( newID ); ++newID) {}

			m_mapTiles [newID] = tile;
			return newID;
		}

		public void GetTileXY(int index, out int x, out int y)
		{
			x = GetTileX (index);
			y = GetTileY (index);
		}

		/// <summary>
		/// For example, with width 10, index 23 gives x 3, and GetTileY gives y 2.
		/// </summary>
		public int GetTileX(int index)
		{
			return index % m_width;
		}

		public int GetTileY(int index)
		{
			return index / m_width;
		}

		public MapEntityVO GetMapEntity(int index){
			MapEntityVO entity = null;
			if (m_mapEntities.TryGetValue (index, out entity)) {
				return entity;
			}
			return null;
		}
	}
