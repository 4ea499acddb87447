/*
 * Describes one wall on a tile as a type and an entity number. It reaches XML only through
 * Property as "type,entity", and both equality and hashing use these two fields.
 */
using System.Xml.Serialization;

	[System.Serializable]
	public class TileWallVO {

		[XmlIgnore]
		public int m_type;
		[XmlIgnore]
		public int m_entity;

		public string Property {
			get {
				return ToString();
			} set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

                // The setter needs at least two parts and ignores any extra ones.
                string[] pro = HospitalMap.FastSplit.StringSplit(value, ",");
				m_type = int.Parse(pro[0]);
				m_entity = int.Parse(pro[1]);
			}
		}

		/// <summary>
		/// The default wall has type 1, so it counts as a mirror, and it has no entity (-1).
		/// </summary>
		public TileWallVO()
		{
			m_type = 1;
			m_entity = -1;
		}

		/// <value><c>true</c> if this instance is mirror; otherwise, <c>false</c>.</value>
		public bool IsMirror
		{
			get
			{
				// Only types 1 and 9 count as mirrors.
				return m_type == 1 || m_type == 9;
			}
		}


		#region Override
		public override bool Equals (object obj)
		{
			if (obj == null || !(obj is TileWallVO))
			{return false;}
			
			TileWallVO objTileWallVO = obj as TileWallVO;

			return 
				(m_type == objTileWallVO.m_type)&&
					(m_entity == objTileWallVO.m_entity);
		}

		public override int GetHashCode ()
		{
			return ToString ().GetHashCode ();
		}

		public override string ToString ()
		{
			return string.Format("{0},{1}", m_type, m_entity);
		}

		public static bool operator == (TileWallVO entity1, TileWallVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return true; }
			if( (object)entity1 != null && (object)entity2 != null ) {
				return entity1.Equals( entity2 );
			}
			return false;
		}
		
		public static bool operator != (TileWallVO entity1, TileWallVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return false; }
			if( (object)entity1 == null || (object)entity2 == null ) {
				return true;
			}
			return  !( entity1.Equals(entity2 ) );
		}
		#endregion
	}
