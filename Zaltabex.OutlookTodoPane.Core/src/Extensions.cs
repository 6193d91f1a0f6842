using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Xml;

namespace Zaltabex.OutlookTodoPane.Core
{
	public static class  Extensions
	{
		public static string ToXmlString(this NameValueCollection collection)
		{
			var builder = new StringBuilder();
			using (var writer = XmlWriter.Create(builder))
			{
				writer.WriteStartElement("NameValueCollection");
				foreach (string key in collection.AllKeys)
				{
					writer.WriteStartElement("NameValueItem");
					writer.WriteAttributeString("name", key);
					// Values are XML name-encoded; FromXmlString decodes them again.
					writer.WriteValue(XmlConvert.EncodeName(collection[key]));
					writer.WriteEndElement();
					// The whitespace between items keeps the reader from skipping the next item
					// after ReadElementString.
					writer.WriteWhitespace(" ");
				}
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
			}
			return builder.ToString();
		}

		public static NameValueCollection FromXmlString(this NameValueCollection collection, string xmlString)
		{
			var result = new NameValueCollection();

			using (var reader = XmlReader.Create(new StringReader(xmlString)))
			{
				while (reader.Read())
				{
					// Collects every item in the document; duplicate names are joined into one key
					// by NameValueCollection.
					while (reader.ReadToFollowing("NameValueItem"))
					{
						// A missing name attribute gives a null key.
						var key = reader.GetAttribute("name");
						var value = XmlConvert.DecodeName(reader.ReadElementString());
						result.Add(key, value);
					}
				}
			}

			return result;
		}


		public static string ToValueList(this NameValueCollection collection)
		{
			var builder = new StringBuilder();

			foreach (string key in collection.AllKeys)
			{
				builder.AppendLine($"{key}: {collection[key]}");  
			}

			return builder.ToString();
		}
	}
}
