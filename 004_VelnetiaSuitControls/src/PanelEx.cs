using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// Provides a Panel that is double buffered.
    /// </summary>
    public class PanelEx : Panel, IGJControl
    {
        /// <summary>
        /// Construct a new PanelEx.
        /// </summary>
        public PanelEx()
        {
            DoubleBuffered = true;
        }
    }
}
