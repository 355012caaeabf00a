using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// The renderer that ContextMenuStripEx draws with: Windows Forms' professional renderer.
    /// </summary>
    public class ProfessionalToolStripRendererEx : ToolStripProfessionalRenderer
    {
    }
}
