using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// The renderer that MenuStripEx draws with: Windows Forms' professional renderer.
    /// </summary>
    public class MenuStripExRenderer : ToolStripProfessionalRenderer
    {
    }
}
