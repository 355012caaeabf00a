/*
 * Writes an object to an XML file and reads it back, using XmlSerializer over file streams.
 */
using System.IO;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Velnetia.Suit.Utilities;


namespace Velnetia.Suit.UICommon.Upgrade
{
	public class SerializationHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Serialize<T>(T t, string filePath)
		{
			ToolUtil.CreatePath(filePath);
			// Uses the runtime type, so t must not be null and a derived instance is written with
			// its own members.
			XmlSerializer serializer = new XmlSerializer(t.GetType());
			// FileMode.Create overwrites any existing file at this path.
			using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
			{
				serializer.Serialize(stream, t);
				stream.Close();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T DeSerialize<T>(string filePath)
		{
			T result = default(T);
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			// FileShare.Read lets other readers open the file during deserialization.
			using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				result = (T)serializer.Deserialize(stream);
				stream.Close();
			}
			return result;
		}
	}
}
