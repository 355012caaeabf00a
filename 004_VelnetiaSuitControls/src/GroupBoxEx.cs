/*
 * Makes a group box paint itself, double-buffered, and redraw fully on resize, by setting control
 * styles when it is constructed.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Velnetia.Suit.Utilities;

namespace Velnetia.Suit.Controls;

public class GroupBoxEx : GroupBox
{	[MethodImpl(MethodImplOptions.NoInlining)]

	public GroupBoxEx() => SetStyles();

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetStyles()
	{
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		// Applies the changed styles to the control right away.
		UpdateStyles();
	}
}
