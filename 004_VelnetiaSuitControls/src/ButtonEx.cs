using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// Provides a Button that is double buffered.
    /// </summary>
    public class ButtonEx : Button, IGJControl
    {
        /// <summary>
        /// Construct a new ButtonEx.
        /// </summary>
        public ButtonEx()
        {
            DoubleBuffered = true;
        }
    }
}
