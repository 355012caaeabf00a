/*
 * Root of an updateroot document: the productname attribute, plus each update child collected in
 * document order into UpdateList, which the constructor sets to an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    [XmlRootAttribute("updateroot")]
    public class UpdateRootMapping
    {
        [XmlAttribute("productname")]
        public string ProductName { get; set; }

        [XmlElement("update")]
        public List<UpdateMapping> UpdateList { get; set; }

        public UpdateRootMapping()
        {
            this.UpdateList = new List<UpdateMapping>();
        }
    }
}
