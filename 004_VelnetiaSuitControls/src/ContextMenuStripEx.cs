/*
 * Context menu strip whose constructors both install a ProfessionalToolStripRendererEx, so
 * painting goes through that renderer.
 */
namespace Velnetia.Suit.Controls
{
    using System.ComponentModel;
    using System.Security;
    using System.Windows.Forms;
    using Velnetia.Suit.Utilities;
    using System.Windows.Forms.VisualStyles;

    public class ContextMenuStripEx :ContextMenuStrip
    {   
        #region ctor
        public ContextMenuStripEx()
        {
            this.Renderer = new ProfessionalToolStripRendererEx();
        }
        /// <summary>
        /// Repeats the renderer assignment because this overload chains to the base constructor,
        /// not to the parameterless one.
        /// </summary>
        public ContextMenuStripEx(IContainer container) : base(container)
        {
            this.Renderer = new ProfessionalToolStripRendererEx();
        }
        #endregion ctor
    }
}
