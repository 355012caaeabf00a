/*
 * Stores an XmlElement's outer XML as text passed through DESProvider.Encrypt, either in a file or
 * as a returned string. It restores the element by reading that text, passing it through
 * DESProvider.Decrypt and parsing it with XmlElementHelper.GetXmlElement. GetCacheStringForSave
 * returns exactly what the save method writes, so LoadXmlElementFromCacheString accepts text from
 * either source.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Velnetia.Suit.Utilities.Security;
namespace Velnetia.Suit.Utilities.Helpers
{
	/// <summary>
	/// 文件助手
	/// </summary>
	public static class FileHelper
	{
		#region 缓存读写相关

		/// <summary>
		/// 将一个xml节点持久化到文件中
		/// </summary>
		/// <param name="xmlElement">持久化的xml节点</param>
		/// <param name="filePath">缓存文件夹可以设置上级目录</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool SaveXmlElementFileToCache(XmlElement xmlElement, string filePath)
		{
			if (string.IsNullOrEmpty(filePath) || xmlElement == null)
			{
				return false;
			}
			try
			{
				// A bare file name such as "cache.xml" yields an empty directory name, so no
				// folder is created and the path is used as given.
				string dictoryPath = Path.GetDirectoryName(filePath);
				if (!string.IsNullOrEmpty(dictoryPath) && !Directory.Exists(dictoryPath))
				{
					//创建上级文件，缓存的目录
					Directory.CreateDirectory(dictoryPath);
				}
				if (File.Exists(filePath))
				{
					// Deleting first means a stale cache file is never left behind when the new
					// content is written in its place.
					File.Delete(filePath);
				}
				using (StreamWriter sw = new StreamWriter(filePath))
				{
					sw.Write(DESProvider.Encrypt(xmlElement.OuterXml));
				}
				return true;
			}
			catch { }
			// Any exception from creating the folder, writing or encrypting is swallowed and
			// reported as false.
			return false;
		}


		/// <summary>
		/// 获取要保存的字符串格式
		/// </summary>
		/// <param name="xmlElement">持久化的xml节点</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetCacheStringForSave(XmlElement xmlElement)
		{
			return DESProvider.Encrypt(xmlElement.OuterXml);
		}

		/// <summary>
		/// 从缓存文件中加载XmlElement
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlElement LoadXmlElementFromCacheFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return null;
			}
			try
			{
				if (File.Exists(filePath))
				{
					using (StreamReader sr = new StreamReader(filePath))
					{
						string saveData = sr.ReadToEnd();
						// Exceptions from decrypting or parsing are caught by this method's catch,
						// so a corrupt or unreadable cache file yields null rather than an
						// exception.
						return LoadXmlElementFromCacheString(saveData);
					}
				}
			}
			catch { }
			return null;
		}

		/// <summary>
		/// 从持久化字符串中加载XmlElement
		/// </summary>
		/// <param name="saveData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlElement LoadXmlElementFromCacheString(string saveData)
		{
			// This method has no try block, so an exception thrown by DESProvider.Decrypt reaches
			// the caller; decrypted text that is not valid XML gives null through GetXmlElement.
			saveData = DESProvider.Decrypt(saveData);
			return XmlElementHelper.GetXmlElement(saveData);
		}

		#endregion 缓存读写相关

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DeleteFile(string filePath)
		{
			try
			{
				// Returns true only when the file existed and was deleted; a missing file, a null
				// path or a failed delete all give false.
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
					return true;
				}
			}
			catch { }
			return false;
		}
	}
}
