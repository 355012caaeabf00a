using System.Windows.Forms;

namespace Velnetia.Suit.Controls
{
    /// <summary>
    /// Provides a LinkLabel that is double buffered.
    /// </summary>
    public class LinkLabelEx : LinkLabel
    {
        #region Constructors

        /// <summary>
        /// Construct a new LinkLabelEx.
        /// </summary>
        public LinkLabelEx()
        {
            SetStyles();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set the control styles for this buffered LinkLabel.
        /// </summary>
        private void SetStyles()
        {
            // AllPaintingInWmPaint with DoubleBuffer paints background and foreground into one
            // off-screen buffer, and ResizeRedraw repaints the whole control on resize.
            SetStyle(ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer
                        , true);
            // UpdateStyles applies the new flags at once; without it the styles set in the
            // constructor may not take effect until the window handle is recreated.
            UpdateStyles();
        }

        #endregion
    }
}
