/*
 * Carries one copy entry read from XML by XmlSerializer: each lowercase attribute fills its
 * matching property, and the element's inner text lands in Fields.
 */
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    public class CopyScriptMapping
    {
        [XmlAttribute("remark")]
        public string Remark { get; set; }

        [XmlAttribute("key")]
        public string Key { get; set; }

        [XmlAttribute("pkid")]
        public string PKID { get; set; }

        [XmlAttribute("scriptid")]
        public string ScriptID { get; set; }

        [XmlAttribute("parentid")]
        public string ParentID { get; set; }

        [XmlAttribute("copyfrom")]
        public string CopyFrom { get; set; }

        [XmlAttribute("copyto")]
        public string CopyTo { get; set; }

        /// <summary>
        /// XmlSerializer parses this attribute as xs:int, so non-numeric or out-of-range text makes
        /// deserialization fail; when absent it stays 0.
        /// </summary>
        [XmlAttribute("minidfrom")]
        public int MinIdFrom { get; set; }

        [XmlAttribute("table")]
        public string Table { get; set; }

        /// <summary>
        /// Accepts only xs:boolean text (true, false, 1, 0); absent means false.
        /// </summary>
        [XmlAttribute("delbeforecopy")]
        public bool DelBeforeCopy { get; set; }

        [XmlText]
        public string Fields { get; set; }
    }
}
