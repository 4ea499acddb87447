/*
 * Holds one static object placed on the grid: its entity number, type, state, facing, cell
 * position, footprint in cells, draw order and three flags. Only m_roomID and Property go to XML.
 * Property carries the other twelve fields as a comma list, in the fixed order that ToString
 * writes and the setter reads back.
 */
using System.Xml.Serialization;

	[System.Serializable]
	public class StaticItemVO {

		[XmlIgnore]
		public int m_entity = -1;//物件编号
		[XmlIgnore]
		public int m_type;//物件类型
		public string m_roomID;//房间ID

		[XmlIgnore]
		public int m_status;//物体状态
		[XmlIgnore]
		public int m_dir;//物体的朝向

		[XmlIgnore]
		public int m_x = 0;//地图上的X位置
		[XmlIgnore]
		public int m_y = 0;//地图上的Y位置
		[XmlIgnore]
		public int m_width = 1;//物体的宽 多少格子
		[XmlIgnore]
		public int m_height = 1;//物提的长 多少个格子
		[XmlIgnore]
		public int m_zOrder;
		[XmlIgnore]
		public bool m_block = false;//是否阻挡
		[XmlIgnore]
		public bool m_enable = true;//启用状态
		[XmlIgnore]
		public bool m_visible = true;//可见状态

		/// <summary>
		/// The setter needs all twelve parts, and the flags parse the "True"/"False" text that
		/// ToString writes. For example, "5,2,0,1,3,4,2,1,0,False,True,True" places a 2-by-1 item
		/// at cell (3,4).
		/// </summary>
		public string Property {
			get {
                return ToString();
			} set {
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

                string[] pro = HospitalMap.FastSplit.StringSplit(value, ",");
				m_entity = int.Parse(pro[0]);
				m_type = int.Parse(pro[1]);
				m_status = int.Parse(pro[2]);
				m_dir = int.Parse(pro[3]);
				m_x = int.Parse(pro[4]);
				m_y = int.Parse(pro[5]);
				m_width = int.Parse(pro[6]);
				m_height = int.Parse(pro[7]);
				m_zOrder = int.Parse(pro[8]);
				m_block = bool.Parse(pro[9]);
				m_enable = bool.Parse(pro[10]);
				m_visible = bool.Parse(pro[11]);
			}
		}

		public StaticItemVO()
		{
			m_entity = -1;
			m_x = 0;
			m_y = 0;
			m_width = 1;
			m_height = 1;
			m_block = false;
			m_enable = true;
			m_visible = true;
		}

		public StaticItemVO(int x, int y, int w = 1, int h = 1) : this()
		{
			m_x = x;
			m_y = y;
			m_width = w;
			m_height = h;
		}

		/// <summary>
		/// Copies every field of item, room ID included, but places the copy at (newX, newY).
		/// </summary>
		public StaticItemVO(StaticItemVO item, int newX, int newY) : this()
		{
			m_entity = item.m_entity;

			m_x = newX;
			m_y = newY;
			m_width = item.m_width;
			m_height = item.m_height;

			m_block = item.m_block;
			m_enable = item.m_enable;
			m_visible = item.m_visible;
			m_zOrder = item.m_zOrder;

			m_type = item.m_type;
			m_roomID = item.m_roomID;
			m_status = item.m_status;
			m_dir = item.m_dir;
		}

		public override string ToString ()
		{
            return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}", m_entity, m_type, m_status,
			                                       m_dir, m_x, m_y, m_width, m_height, m_zOrder, m_block, m_enable, m_visible);
		}
	}
