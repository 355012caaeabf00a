/*
 * Describes one update entry as child elements: one boolean flag plus a series of elements, each
 * bound to an ElementTextMapping object.
 */
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    public class UpdateMapping
    {
        [XmlAttribute("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// This is an element, not an attribute, so its text must be xs:boolean (true, false, 1 or
        /// 0); a missing element leaves false.
        /// </summary>
        [XmlElement("isupdateclientservice")]
        public bool IsUpdateClientService { get; set; }

        /// <summary>
        /// Nothing here creates these objects, so every ElementTextMapping property stays null when
        /// its element is missing from the XML; callers must check before reading them.
        /// </summary>
        [XmlElement("version")]
        public ElementTextMapping Version { get; set; }

        [XmlElement("preversion")]
        public ElementTextMapping PreVersion { get; set; }

        [XmlElement("md5")]
        public ElementTextMapping Md5 { get; set; }

        [XmlElement("clientservicemd5")]
        public ElementTextMapping ClientServiceMd5 { get; set; }

        [XmlElement("filesize")]
        public ElementTextMapping FileSize { get; set; }

        [XmlElement("clientservicefilesize")]
        public ElementTextMapping ClientServiceFileSize { get; set; }

        [XmlElement("clientservicedownloadurl")]
        public ElementTextMapping ClientServiceDownloadUrl { get; set; }

        [XmlElement("downloadurl")]
        public ElementTextMapping DownloadUrl { get; set; }

        [XmlElement("updatesql")]
        public ElementTextMapping UpdateSql { get; set; }

        [XmlElement("updatetext")]
        public ElementTextMapping UpdateText { get; set; }

        [XmlElement("updatetime")]
        public ElementTextMapping UpdateTime { get; set; }

        [XmlElement("clientserviceupdatetime")]
        public ElementTextMapping ClientServiceUpdateTime { get; set; }
    }
}
