/*
 * Maps one XML element named GaoYongDetail, and every public field is read from or written to an
 * XML attribute of the same name by XmlSerializer. An attribute missing from the input leaves its
 * field at the default: null for strings, 0 for the ints and DateTime.MinValue for the dates.
 */
namespace Velnetia.Suit.Common
{
    using System;
    using System.Xml.Serialization;

    [XmlRoot("GaoYongDetail")]
    public class ProductGaoYongDetail
    {
        [XmlAttribute("code")]
        public string code;
        [XmlAttribute("name")]
        public string name;
        [XmlAttribute("tname")]
        public string tname;
        [XmlAttribute("text")]
        public string text;
        [XmlAttribute("tp")]
        public int tp;
        [XmlAttribute("utp")]
        public string utp;
        [XmlAttribute("tg")]
        public string tg;
        [XmlAttribute("icon")]
        public string icon;
        [XmlAttribute("img")]
        public string img;
        [XmlAttribute("url")]
        public string url;
        [XmlAttribute("qq")]
        public string qq;
        [XmlAttribute("open")]
        public string open;
        /// <summary>
        /// XmlSerializer writes these DateTime fields in xs:dateTime form, and on reading,
        /// attribute text that is not a valid xs:dateTime makes deserialization throw.
        /// </summary>
        [XmlAttribute("start")]
        public DateTime start;
        [XmlAttribute("end")]
        public DateTime end;
        [XmlAttribute("index")]
        public int index;
    }
}
