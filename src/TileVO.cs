/*
 * Describes one grid cell: its bottom and upper entity numbers, a blocking flag, a region and a
 * photo region, and a list of walls. XML carries the cell through Property as
 * "bottom,upper,block,region,photoRegion" and the walls through WallProperty as wall strings
 * joined by "|". Equality compares those two strings, which lets TileMapVO share one instance
 * between cells with identical content. m_x and m_y are neither serialized, copied nor compared.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;

	[System.Serializable]
	public class TileVO
	{
		[XmlIgnore]
		public int m_x, m_y;
		[XmlIgnore]
		public int m_btEntity;
		[XmlIgnore]
		public int m_upEntity;
		[XmlIgnore]
		public bool m_block;
		[XmlIgnore]
		public int m_regionID;

		[XmlIgnore]
		public List<TileWallVO> m_walls;

		[XmlIgnore]
		public int m_photoRegionID;

		public string Property {
			get {
                return ToString();
			} set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

                string[] pro = HospitalMap.FastSplit.StringSplit(value, ",");
				m_btEntity = int.Parse(pro[0]);
				m_upEntity = int.Parse(pro[1]);
				m_block = bool.Parse(pro[2]);
				m_regionID = int.Parse( pro[3] );

				// Strings with four parts are also accepted, and then the photo region resets to
				// 0. For example, "-1,-1,False,2" gives region 2 and photo region 0.
				if ( pro.Length >= 5 )
				{
					m_photoRegionID = int.Parse( pro[4] );
				}else{
					m_photoRegionID = 0;
				}
			}
		}

		public string WallProperty { 
			get {
				StringBuilder sb = new StringBuilder();
				for(int i=0; i<m_walls.Count; ++i){
					if( i == 0 ){
						sb.Append(m_walls[i].Property);
					}else{
						sb.Append( "|" + m_walls[i].Property);
					}
				}
				return sb.ToString();
			}
			set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}
				// Empty pieces are dropped, and the existing walls are replaced. A null or empty
				// value keeps the current list. For example, "1,-1|9,4" builds two walls.
				string[] pro = value.Split(new string[]{ "|" }, System.StringSplitOptions.RemoveEmptyEntries);
				m_walls.Clear();
				for(int i=0; i<pro.Length; ++i){
					TileWallVO wall = new TileWallVO ();
					wall.Property = pro[i];
					m_walls.Add( wall );
				}
			}
		}

		public override string ToString ()
		{
			return string.Format("{0},{1},{2},{3},{4}", m_btEntity, m_upEntity, m_block, m_regionID, m_photoRegionID);
		}

		public TileVO()
		{
			m_btEntity = -1;
			m_upEntity = -1;
			m_walls = new List<TileWallVO> ();
			m_block = false;
			m_regionID = 0;
			m_photoRegionID = 0;
		}

		/// <summary>
		/// Each wall is rebuilt from its Property string, so the copy shares no wall objects with
		/// the source.
		/// </summary>
		public TileVO(TileVO tile)
		{
			m_btEntity = tile.m_btEntity;
			m_upEntity = tile.m_upEntity;
			m_walls = new List<TileWallVO> ();
			for (int i = 0; i < tile.m_walls.Count; ++i) {
				TileWallVO wall = new TileWallVO ();
				wall.Property = tile.m_walls [i].Property;
				m_walls.Add (wall);
			}
			m_block = tile.m_block;
			m_regionID = tile.m_regionID;
			m_photoRegionID = tile.m_photoRegionID;
		}

		#region Override
		/// <summary>
		/// Cells are compared by their cell string first, then by wall count and wall string. If
		/// either wall list is null, the result is unequal, even when comparing a tile with itself.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (obj == null || !(obj is TileVO))
			{return false;}

			TileVO objTileVO = obj as TileVO;

			if (string.Compare (this.Property, objTileVO.Property) != 0) {
				return false;
			}

			if (m_walls != null && objTileVO.m_walls != null) {
				if (m_walls.Count != objTileVO.m_walls.Count) {
					return false;
				}

				if (string.Compare (this.WallProperty, objTileVO.WallProperty) != 0) {
					return false;
				}
			} else {
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// The hash comes from ToString plus each wall's text, which is the same data Equals
		/// compares, so equal tiles hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			StringBuilder sb = new StringBuilder ();
			sb.Append (ToString ());
			if (m_walls != null) {
				for (int i = 0; i < m_walls.Count; ++i) {
					sb.Append (m_walls[i].ToString());
				}
			}
			return sb.ToString ().GetHashCode ();
		}

		public static bool operator == (TileVO entity1, TileVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return true; }
			if( (object)entity1 != null && (object)entity2 != null ) {
				return entity1.Equals( entity2 );
			}
			return false;
		}
		
		public static bool operator != (TileVO entity1, TileVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return false; }
			if( (object)entity1 == null || (object)entity2 == null ) {
				return true;
			}
			return  !( entity1.Equals(entity2 ) );
		}
		#endregion
	}
