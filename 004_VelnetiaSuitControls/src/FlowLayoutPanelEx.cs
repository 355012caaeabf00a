using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// Provides a FlowLayoutPanel that is double buffered.
    /// </summary>
    public class FlowLayoutPanelEx : FlowLayoutPanel, IGJControl
    {
        /// <summary>
        /// Construct a new FlowLayoutPanelEx.
        /// </summary>
        public FlowLayoutPanelEx()
        {
            DoubleBuffered = true;
        }
    }
}
