using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace HospitalMap {
	/// <summary>
	/// Dictionary that XmlSerializer can save and load: each pair is an "item" element holding the
	/// key and then the value, each written by an XmlSerializer of its own type.
	/// </summary>
	public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
	{
		public XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// An empty element reads as an empty dictionary; the reader is left past the element.
		/// </summary>
		public void ReadXml( XmlReader reader )
		{
			XmlSerializer keySerializer = new XmlSerializer( typeof(TKey) );
			XmlSerializer valueSerializer = new XmlSerializer( typeof(TValue) );

			bool isEmpty = reader.IsEmptyElement;
			reader.Read();
			if( isEmpty ){
				return;
			}

			reader.MoveToContent();
			while( reader.NodeType != XmlNodeType.EndElement ){
				reader.ReadStartElement( "item" );
				TKey key = (TKey)keySerializer.Deserialize( reader );
				TValue value = (TValue)valueSerializer.Deserialize( reader );
				Add( key, value );
				reader.ReadEndElement();
				reader.MoveToContent();
			}
			reader.ReadEndElement();
		}

		public void WriteXml( XmlWriter writer )
		{
			XmlSerializer keySerializer = new XmlSerializer( typeof(TKey) );
			XmlSerializer valueSerializer = new XmlSerializer( typeof(TValue) );

			foreach( KeyValuePair<TKey, TValue> pair in this ){
				writer.WriteStartElement( "item" );
				keySerializer.Serialize( writer, pair.Key );
				valueSerializer.Serialize( writer, pair.Value );
				writer.WriteEndElement();
			}
		}
	}
}
