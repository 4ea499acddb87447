/*
 * Describes one placed map entity, which is either a prefab or an image, together with a pixel
 * offset and a scale. XML stores the three names directly and stores the offset and scale only
 * through Property. Property packs them as "x,y,scale" in invariant culture, so the decimal
 * separator is the same in every locale. Equals compares every field, and both operators pass
 * through their null checks to Equals.
 */
using System.Xml.Serialization;

	[System.Serializable]
	public class MapEntityVO {

		public string m_prefabName;
		public string m_imageName;

		public string m_realImageName;

		[XmlIgnore]
		public int m_offsetX;
		[XmlIgnore]
		public int m_offsetY;
		[XmlIgnore]
		public float m_scale;

		/// <summary>
		/// The setter leaves the fields unchanged on null or empty input, and it needs at least
		/// three parts. For example, "3,-4,0.5" sets the offsets to 3 and -4 and the scale to 0.5.
		/// </summary>
		public string Property {
			get {
				return  string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2}", m_offsetX, m_offsetY, m_scale );
			} set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

                string[] arrs = HospitalMap.FastSplit.StringSplit(value, ",");
				m_offsetX = int.Parse(arrs[0]);
				m_offsetY = int.Parse(arrs[1]);
				m_scale = float.Parse( arrs[2], System.Globalization.CultureInfo.InvariantCulture );
			}
		}

		public MapEntityVO()
		{
			m_prefabName="";
			m_imageName="";
			m_realImageName="";
			m_offsetX=0;
			m_offsetY=0;
			m_scale=1f;
		}

		public MapEntityVO(string prefab) : this()
		{
			m_prefabName = prefab;
		}

		public MapEntityVO(string image, int offX, int offY) : this()
		{
			m_imageName = image;
			m_offsetX = offX;
			m_offsetY = offY;
		}

		public bool IsPrefab {
			get{
				return !IsImage;
			}
		}

		/// <summary>
		/// This is true whenever the prefab name is null or empty, whatever the image name holds,
		/// so a default-constructed entity counts as an image; IsPrefab is its negation.
		/// </summary>
		public bool IsImage
		{	
			get{
				return string.IsNullOrEmpty(m_prefabName);
			}
		}

		#region Override

		/// <summary>
		/// Casting to object makes the null tests use reference comparison instead of calling this
		/// operator again.
		/// </summary>
		public static bool operator == (MapEntityVO entity1, MapEntityVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return true; }
			if( (object)entity1 != null && (object)entity2 != null ) {
				return entity1.Equals( entity2 );
			}
			return false;
		}

		public static bool operator != (MapEntityVO entity1, MapEntityVO entity2 ) {
			if( (object)entity1 == null && (object)entity2 == null )
			{ return false; }
			if( (object)entity1 == null || (object)entity2 == null ) {
				return true;
			}
			return  !( entity1.Equals(entity2 ) );
		}

		public override bool Equals (object obj)
		{
			if (obj == null || !(obj is MapEntityVO))
			{return false;}

			MapEntityVO objMapEntityVO = obj as MapEntityVO;

			return 
				(m_prefabName == objMapEntityVO.m_prefabName)&&
					(m_imageName == objMapEntityVO.m_imageName)&&
					(m_realImageName == objMapEntityVO.m_realImageName)&&
					(m_offsetX == objMapEntityVO.m_offsetX)&&
					(m_offsetY == objMapEntityVO.m_offsetY)&&
					(m_scale == objMapEntityVO.m_scale);
		}

		/// <summary>
		/// ToString leaves out m_realImageName, so entities that differ only there share a hash
		/// code, which still agrees with Equals.
		/// </summary>
		public override int GetHashCode ()
		{
			return ToString().GetHashCode();
		}

		public override string ToString ()
		{
			return "MapEntityVO:[" + m_imageName + "." + m_prefabName + "." + m_offsetX + "." + m_offsetY + "." + m_scale + "]";
		}

		#endregion
	}
