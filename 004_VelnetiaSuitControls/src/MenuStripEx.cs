/*
 * Menu strip that installs a MenuStripExRenderer on construction, so painting goes through that
 * renderer.
 */
namespace Velnetia.Suit.Controls
{
    using System.Security;
    using System.Windows.Forms;

    public class MenuStripEx : MenuStrip
    {
        #region ctor
        public MenuStripEx()
        {
            this.Renderer = new MenuStripExRenderer();
        }
        #endregion ctor
    }
}
