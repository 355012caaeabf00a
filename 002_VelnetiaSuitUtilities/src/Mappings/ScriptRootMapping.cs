/*
 * Root object for a scriptroot XML document, holding two attributes and the repeated group
 * children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    [XmlRootAttribute("scriptroot")]
    public class ScriptRootMapping
    {
        [XmlAttribute("scriptname")]
        public string ScriptName { get; set; }

        [XmlAttribute("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// With no wrapper element, each direct group child is appended here in document order; the
        /// constructor's empty list avoids a null Groups when none appear.
        /// </summary>
        [XmlElement("group")]
        public List<ScriptGroupMapping> Groups { get; set; }

        public ScriptRootMapping()
        {
            this.Groups = new List<ScriptGroupMapping>();
        }
    }
}
