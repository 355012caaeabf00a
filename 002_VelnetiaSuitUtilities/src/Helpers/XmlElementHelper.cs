/*
 * Reads XmlElement content in three ways: it flattens attributes and text-only children into a
 * name/value dictionary, finds a child element by case-insensitive name, and parses strings into a
 * document root. Both parsers set the resolver to null before loading and turn every parse failure
 * into null or false instead of an exception.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;
namespace Velnetia.Suit.Utilities.Helpers
{
	/// <summary>
	/// XmlElement帮助类
	/// </summary>
	public static class XmlElementHelper
	{
		/// <summary>
		/// 获取节点的属性字典集合
		/// </summary>
		/// <param name="rootElement">元素节点</param>
		/// <param name="isContainerSimpleChildNodes">是否包含简单的子节点</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dictionary<string, string> GetKeyValues(XmlElement rootElement, bool isContainerSimpleChildNodes = true)
		{
			Dictionary<string, string> dicValues = new Dictionary<string, string>();
			if (rootElement != null)
			{
				// Attributes are added before child nodes, so an attribute wins over a child with
				// the same name; among duplicates only the first one that passes the
				// case-insensitive check is kept.
				foreach (XmlAttribute childAttribute in rootElement.Attributes)
				{
					string tempName = childAttribute.Name;
					if (!string.IsNullOrEmpty(tempName))
					{
						if (!CollectionHelper.ContainsKeyIgnoreCase(dicValues, tempName))
						{
							dicValues.Add(tempName, childAttribute.Value);
						}
					}
				}
				if (isContainerSimpleChildNodes)
				{
					foreach (XmlNode node in rootElement.ChildNodes)
					{
						string tempName = node.Name;
						if (!string.IsNullOrEmpty(tempName))
						{
							if (!CollectionHelper.ContainsKeyIgnoreCase(dicValues, tempName))
							{
								// A child counts as simple when its text equals its markup, e.g.
								// <Name>abc</Name>; a child holding elements, or escaped text such
								// as a&amp;b whose InnerText is a&b, is skipped.
								if (node.InnerText == node.InnerXml)//如果是简单的子节点
								{
									dicValues.Add(tempName, node.InnerText);
								}
							}
						}
					}
				}
			}
			return dicValues;
		}

		/// <summary>
		/// 返回第一个匹配的子节点，如果没有匹配则返回 null
		/// </summary>
		/// <param name="xmlElement"></param>
		/// <param name="childName"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlElement FirstOrDefaultChild(XmlElement xmlElement, string childName)
		{
			if (xmlElement == null)
			{
				return null;
			}
			// Nodes whose name matches but are not elements are passed over, and the first
			// matching element is returned.
			foreach (XmlNode node in xmlElement.ChildNodes)
			{
				if (StringHelper.EqualsIgnoreCase(node.Name, childName))
				{
					if (node is XmlElement)
					{
						return node as XmlElement;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 加载 XmlElement
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlElement GetXmlElement(string data)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the document are not
				// fetched during LoadXml.
				doc.XmlResolver = null;
				doc.LoadXml(data);
				return doc.DocumentElement;
			}
			catch
			{
				// Null, empty or malformed input all end here and return null.
				return null;
			}
		}


		/// <summary>
		/// 加载 XmlElement(释放的时候需要doc.RemoveAll())          
		/// </summary>
		/// <param name="data"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool TryGetXmlElement(string data, out XmlElement value)
		{
			try
			{
				// Null and empty text are rejected here without parsing, while malformed text
				// fails inside LoadXml and takes the catch branch.
				if (string.IsNullOrEmpty(data))
				{
					value = null;
					return false;
				}
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(data);
				value = doc.DocumentElement;
				return true;
			}
			catch
			{
				value = null;
				return false;
			}
		}
	}
}
