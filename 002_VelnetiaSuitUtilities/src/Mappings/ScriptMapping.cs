/*
 * Maps an XML element: its remark attribute fills Remark and its inner text fills Script.
 */
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    public class ScriptMapping
    {
        [XmlAttribute("remark")]
        public string Remark { get; set; }

        [XmlText]
        public string Script { get; set; }
    }
}
