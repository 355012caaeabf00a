using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    /// <summary>
    /// An element whose text content is its value.
    /// </summary>
    public class ElementTextMapping
    {
        [XmlText]
        public string Value { get; set; }
    }
}
