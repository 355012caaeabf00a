using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// Provides a RichTextBox that is double buffered.
    /// </summary>
    public class RichTextBoxEx : RichTextBox, IGJControl
    {
        /// <summary>
        /// Construct a new RichTextBoxEx.
        /// </summary>
        public RichTextBoxEx()
        {
            DoubleBuffered = true;
        }
    }
}
