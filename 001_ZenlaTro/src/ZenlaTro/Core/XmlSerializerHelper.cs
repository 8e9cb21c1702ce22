/*
 * Converts between objects and XML strings or streams with XmlSerializer, and returns null for
 * null or empty input.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ZenlaTro.Core
{
	public static class XmlSerializerHelper
	{
		/// <summary>
		/// Serializes by the object's runtime type, writing through a StreamWriter and decoding the
		/// bytes as UTF-8.
		/// </summary>
		public static string XmlSerialize(Object item)
		{
			if (item != null)
			{
				using (MemoryStream stream = new MemoryStream())
				{

					using (StreamWriter streamWriter = new StreamWriter(stream))
					{
						XmlSerializer serializer = new XmlSerializer(item.GetType());
						serializer.Serialize(streamWriter, item);
						return Encoding.UTF8.GetString(stream.ToArray(), 0, stream.ToArray().Length);
					}

				}
			}
			else
				return null;
		}

		///<summary>
		///Xml Serialize string to object
		///</summary>
		public static Object XmlDeserialize<T>(string item)
		{
			// An empty string returns null, the same as null does. The result is an object that
			// the caller must cast to T.
			if (!String.IsNullOrEmpty(item))
			{
				using (StringReader stream = new StringReader(item))
				{
					XmlSerializer serializer = new XmlSerializer(typeof(T));
					return serializer.Deserialize(stream);
				}
			}
			else
				return null;
        }

		public static Object XmlDeserialize(Stream stream, Type type)
		{
			// A null stream or a null type returns null without reading.
			if (stream != null && type != null)
			{
				XmlSerializer serializer = new XmlSerializer(type);
				return serializer.Deserialize(stream);
			}
			else
				return null;
		}
	}
}
