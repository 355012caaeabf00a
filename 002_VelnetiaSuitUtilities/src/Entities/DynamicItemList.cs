/*
 * Reads the repeated child elements under an XML path into a list of DynamicItem objects, and can
 * write such a list back out as XML. The second constructor normalizes the path and calls Append,
 * which uses GetXmlElementByPath to reach the parent element and GetChildItemFromNode to build one
 * item for each matching child. Items, Properties and PrimaryKeys are created on first read.
 * primaryKeyValues holds every primary-key string accepted so far, across all Append calls, so a
 * row whose key was already seen is dropped. CreateXmlElement does the reverse, building XML from
 * DataItemPath, Name and the items.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Velnetia.Suit.Utilities.Exceptions;
using Velnetia.Suit.Utilities.Helpers;

namespace Velnetia.Suit.Utilities.Entities
{
    /// <summary>
    /// 动态对象列表
    /// </summary>
    public class DynamicItemList : ICollection<DynamicItem>, IList<DynamicItem>
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Backing list for Items. It stays null until it is first read, so members go through the
        /// Items getter rather than this field.
        /// </summary>
        private List<DynamicItem> items;
        /// <summary>
        /// 动态对象
        /// </summary>
        public List<DynamicItem> Items
        {
            get
            {
                if (items == null)
                {
                    items = new List<DynamicItem>();
                }
                return items;
            }
            set
            {
                // A list assigned here is used as it is. If null is assigned, the next read of
                // Items replaces it with a new empty list.
                items = value;
            }
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public int IndexOf(DynamicItem item)
        {
            return Items.IndexOf(item);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public void Insert(int index, DynamicItem item)
        {
            Items.Insert(index, item);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public void RemoveAt(int index)
        {
            Items.RemoveAt(index);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public DynamicItem this[int index]
        {
            get
            {
                return Items[index];
            }
            set
            {
                Items[index] = value;
            }
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public void Add(DynamicItem item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public bool Contains(DynamicItem item)
        {
            return Items.Contains(item);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public void CopyTo(DynamicItem[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public int Count
        {
            get
            {
                return Items.Count;
            }
        }

        /// <summary>
        /// 动态对象
        /// 判断List只读
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public bool Remove(DynamicItem item)
        {
            return Items.Remove(item);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public IEnumerator<DynamicItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        private List<string> properties;
        /// <summary>
        /// 动态对象
        /// </summary>
        public List<string> Properties
        {
            get
            {
                // Holds every key name seen over all parsed items, each once and in first-seen
                // order. GetChildItemFromNode fills it.
                if (properties == null)
                {
                    properties = new List<string>();
                }
                return properties;
            }
            protected set
            {
                properties = value;
            }
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        private List<string> primaryKeys;
        /// <summary>
        /// 动态对象
        /// </summary>
        public List<string> PrimaryKeys
        {
            get
            {
                // The constructor may store a null list here. The getter then replaces it with an
                // empty one, which turns off duplicate filtering in GetChildItemFromNode.
                if (primaryKeys == null)
                {
                    primaryKeys = new List<string>();
                }
                return primaryKeys;
            }
            protected set
            {
                primaryKeys = value;
            }
        }

        /// <summary>
        /// 数据项路径
        /// </summary>
        public string DataItemPath { get; set; }

        /// <summary>
        /// 动态对象
        /// </summary>
        private List<string> primaryKeyValues;

        /// <summary>
        /// 构造方法。
        /// 动态创建<see cref="DynamicItemList"/>类的实例。
        /// </summary>
        public DynamicItemList()
        {
            // primaryKeyValues must exist before any Append, because GetChildItemFromNode reads it
            // whenever PrimaryKeys is non-empty.
            primaryKeyValues = new List<string>();
            this.Name = "root";
        }

        /// <summary>
        /// 构造方法。
        /// 动态创建<see cref="DynamicItemList"/>类的实例。
        /// </summary>
        public DynamicItemList(XmlElement xmlElement, string dataItemPath, List<string> primaryKeys = null, bool isDesc = false)
        {
            primaryKeyValues = new List<string>();
            Name = "root";
            this.primaryKeys = primaryKeys;
            // A path written with backslashes, such as Data\Rows\Row, becomes Data/Rows/Row, and
            // surrounding spaces are trimmed. A null path becomes empty, which GetXmlElementByPath
            // rejects.
            dataItemPath = (dataItemPath ?? "").Replace("\\", "/").Trim();
            DataItemPath = dataItemPath;
            // Parsing happens here, so the list is already filled when the constructor returns.
            // The stored DataItemPath is the normalized form that CreateXmlElement later splits.
            Append(xmlElement, dataItemPath, isDesc);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        private DynamicItem GetChildItemFromNode(XmlNode child, string itemName)
        {
            var xmlElement = child as XmlElement;
            // Child nodes that are not elements give null, and Append skips them.
            if (xmlElement == null)
            {
                return null;
            }

            var item = new DynamicItem();
            item.Name = itemName;

            // The item is built fully before the duplicate check, so a rejected row still adds its
            // key names to Properties.
            var keyValues = XmlElementHelper.GetKeyValues(xmlElement, false);
            foreach (var key in keyValues.Keys)
            {
                if (!Properties.Contains(key)) Properties.Add(key);
                item[key] = keyValues[key];
            }

            string keyValue;
            if (PrimaryKeys.Count > 0)
            {
                // The key joins the key values with \u0001, which no XML value can hold, so the
                // pairs ("ab","c") and ("a","bc") stay distinct.
                keyValue = string.Empty;
                foreach (var key in PrimaryKeys)
                {
                    keyValue += item.GetStringValue(key) + "\u0001";
                }
                if (primaryKeyValues.Contains(keyValue))
                {
                    return null;//返回NULL
                }
                // A key is recorded only for accepted items. Keys stay in primaryKeyValues after
                // removing or replacing items, so they also reject duplicates in later Append
                // calls.
                primaryKeyValues.Add(keyValue);

            }

            return item;
        }

        /// <summary>
        /// 动态对象 XML -> List
        /// </summary>
        public void Append(XmlElement xmlElement, string dataItemPath, bool isDesc = false)
        {
            string itemName;
            // itemName is the last segment of the path, and xmlElement becomes its parent. Child
            // names are then matched against itemName ignoring case.
            xmlElement = GetXmlElementByPath(xmlElement, dataItemPath, out itemName);
            //开始组装ListItem
            if (isDesc)
            {
                // This walks backwards, so the new items are added in reverse document order and
                // duplicate checking sees the last occurrence first: with isDesc the last
                // duplicate is kept.
                for (int i = xmlElement.ChildNodes.Count - 1; i > -1; i--)
                {
                    if (StringHelper.EqualsIgnoreCase(xmlElement.ChildNodes[i].Name, itemName))
                    {
                        var item = GetChildItemFromNode(xmlElement.ChildNodes[i], itemName);
                        if (item != null)
                        {
                            Items.Add(item);
                        }
                    }
                }
            }
            else
            {
                // Document order is kept here, so the first of several duplicates wins.
                foreach (XmlNode child in xmlElement.ChildNodes)
                {
                    if (StringHelper.EqualsIgnoreCase(child.Name, itemName))
                    {
                        var item = GetChildItemFromNode(child, itemName);
                        if (item != null)
                        {
                            Items.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 动态对象 List -> XML
        /// </summary>
        public XmlElement CreateXmlElement()
        {
            // Both checks run before any text is built. A list with no path, or with no items,
            // throws GJException.
            if (StringHelper.IsEmpty(DataItemPath))
            {
                throw new GJException("DynamicDataItemPathError");
            }

            if (Items.Count == 0)
            {
                throw new GJException("DynamicListISNullOrEmpty");
            }

            string template = "<{0}>{1}</{0}>";
            StringBuilder sb = new StringBuilder();
            foreach (DynamicItem item in Items)
            {
                // Attribute values are escaped, so a quote, '&' or '<' inside a value stays text.
                sb.Append("<").Append(item.Name);
                // Each item becomes a self-closing element named by item.Name, with one escaped
                // attribute for each name in that item's own Properties.
                foreach (string p in item.Properties)
                {
                    sb.Append(" ").Append(p).Append("=\"").Append(System.Security.SecurityElement.Escape(item.GetStringValue(p))).Append("\"");
                }
                sb.Append(" />");
            }

            string[] pathArray = DataItemPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            // "<items/>" is a placeholder that the serialized items replace once the wrapper
            // elements are built; no wrapper's tag can match it.
            string nodeText = "<items/>";
            // Every segment except the last wraps the placeholder, working from the innermost
            // segment outwards. Example: DataItemPath a/b/c with Name root gives
            // <root><a><b><items/></b></a></root>, and then the items replace <items/>. The
            // segment c is not used, because the element names come from each item.
            for (int i = pathArray.Length - 2; i > -1; i--)
            {
                nodeText = string.Format(template, pathArray[i], nodeText);
            }
            nodeText = string.Format(template, Name, nodeText);
            nodeText = nodeText.Replace("<items/>", sb.ToString());
            // The whole string is parsed at once, so a path segment or property name that is not a
            // valid XML name fails here.
            return XmlElementHelper.GetXmlElement(nodeText);
        }

        /// <summary>
        /// 动态对象
        /// </summary>
        public XmlElement GetXmlElementByPath(XmlElement xmlElement, string dataItemPath, out string itemName)
        {
            if (StringHelper.IsEmpty(dataItemPath))
            {
                throw new GJException("dataItemPathIsNull");
            }

            if (xmlElement == null)
            {
                throw new GJException("InputXmlElementIsNull");
            }

            string errMessage = string.Format("dynamicDataItemPathError[{0}]", dataItemPath);

            // An element with no children cannot hold the path, so the method fails before walking
            // down.
            if (xmlElement.ChildNodes.Count == 0)
            {
                throw new GJException(errMessage);
            }
            //开始在ipts中查找节点元素
            string[] pathArray = dataItemPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            // Moves down through the first child that matches each segment except the last.
            // Example: Data/Rows/Row goes into Data, then into Rows, and returns Rows with
            // itemName Row. A one-segment path returns the input element itself.
            for (int i = 0; i < pathArray.Length - 1; i++)
            {
                xmlElement = XmlElementHelper.FirstOrDefaultChild(xmlElement, pathArray[i]);
                if (xmlElement == null)
                {
                    throw new GJException(errMessage);
                }
            }
            itemName = pathArray[pathArray.Length - 1];
            return xmlElement;
        }
    }
}
