using System.Collections.Generic;
using System.Xml.Serialization;

namespace Velnetia.Suit.Utilities.Mappings
{
    /// <summary>
    /// One group element: its script and copyscript elements sit directly under it.
    /// </summary>
    public class ScriptGroupMapping
    {
        [XmlElement("script")]
        public List<ScriptMapping> Scripts { get; set; }

        [XmlElement("copyscript")]
        public List<CopyScriptMapping> CopyScripts { get; set; }

        public ScriptGroupMapping()
        {
            this.Scripts = new List<ScriptMapping>();
            this.CopyScripts = new List<CopyScriptMapping>();
        }
    }
}
