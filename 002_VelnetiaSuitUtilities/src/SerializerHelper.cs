/*
 * Converts objects to and from XML text or files with XmlSerializer, and to a Base64 string with
 * BinaryFormatter. The XML methods catch every exception and report it as an empty string, false
 * or null, so callers must check the result. BinarySerialize has no try block and lets exceptions
 * through to the caller.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
namespace Velnetia.Suit.Utilities
{
	/// <summary>
	/// 序列化扩展工具
	/// </summary>
	public class SerializerHelper
	{
		/// <summary>
		/// 序列化对象为Xml字符串
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Serialize<T>(object obj)
		{
			string xmlText = "";
			try
			{
				using (StringWriter stringWriter = new StringWriter())
				{
					// The serializer is built for T, not for obj's runtime type, so obj must be
					// serializable as T; on any failure the method returns an empty string.
					XmlSerializer xmldes = new XmlSerializer(typeof(T));
					xmldes.Serialize(stringWriter, obj);
					xmlText = stringWriter.ToString();
				}
			}
			catch { }
			return xmlText;
		}

		/// <summary>
		/// 尝试序列化对象为Xml字符串
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="serializeText"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Serialize(object obj, out string serializeText)
		{
			serializeText = "";
			try
			{
				using (StringWriter stringWriter = new StringWriter())
				{
					// A null obj throws here on GetType, and the catch below reports that as false
					// with empty text.
					XmlSerializer xmldes = new XmlSerializer(obj.GetType());
					xmldes.Serialize(stringWriter, obj);
					serializeText = stringWriter.ToString();
				}
			}
			catch
			{
				serializeText = "";
				return false;
			}
			return true;
		}

		/// <summary>
		/// 序列化文件
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SerializeToFile(object obj, string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || obj == null)
			{
				return false;
			}
			try
			{
				string dictoryPath = Path.GetDirectoryName(filePath);
				if (!string.IsNullOrEmpty(dictoryPath) && !Directory.Exists(dictoryPath))
				{
					//创建上级文件，缓存的目录
					Directory.CreateDirectory(dictoryPath);
				}
				// Opening the writer overwrites any existing file, and no delete step precedes it
				// as in the FileHelper save method.
				using (StreamWriter sw = new StreamWriter(filePath))
				{
					XmlSerializer xmldes = new XmlSerializer(obj.GetType());
					xmldes.Serialize(sw, obj);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="xmlText">xml</param>	
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T Deserialize<T>(string xmlText) where T : class
		{
			T t = null;
			try
			{
				XmlSerializer xmlObj = new XmlSerializer(typeof(T));
				// A null xmlText makes StringReader throw; that case, a type mismatch and
				// malformed XML all return null.
				using (StringReader stringReader = new StringReader(xmlText))
				{
					t = (T)xmlObj.Deserialize(stringReader);
				}
			}
			catch
			{
				return null;
			}
			return t;
		}

		/// <summary>
		/// 反序列化文件
		/// </summary>
		/// <param name="filePath">文件路径</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static T DeserializeFromFile<T>(string filePath) where T : class
		{
			T t = null;
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
			{
				return null;
			}
			try
			{
				XmlSerializer xmlObj = new XmlSerializer(typeof(T));
				try
				{
					// The file is first read as strict UTF-8 and, if that fails, read again with the
					// system default encoding.
					using (StreamReader sr = new StreamReader(filePath, new UTF8Encoding(false, true)))
					{
						// Any failure here triggers the second read, not only an encoding error;
						// if that read also fails, the outer catch returns null.
						t = (T)xmlObj.Deserialize(sr);
					}
				}
				catch
				{
					using (StreamReader sr = new StreamReader(filePath, Encoding.Default))
					{
						t = (T)xmlObj.Deserialize(sr);
					}
				}
			}
			catch
			{
				return null;
			}
			return t;
		}

		/// <summary>
		/// 二进制序列化 并 ToBase64String
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BinarySerialize(object obj)
		{
			BinaryFormatter b = new BinaryFormatter();
			using (MemoryStream m = new MemoryStream())
			{
				b.Serialize(m, obj);
				// The stream has to be rewound before Read, otherwise reading starts at the end
				// and the byte array stays all zeros.
				m.Position = 0;
				byte[] bytes = new byte[m.Length];
				m.Read(bytes, 0, bytes.Length);
				m.Flush();
				m.Close();
				return Convert.ToBase64String(bytes);
			}
		}
	}
}
