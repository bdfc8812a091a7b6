/*
 * Toggle button base for element cells. It ignores the Return key and exposes DataContext and Tag
 * through IElementControl.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Atom.PeriodicTable.Views
{
	public abstract class BaseElementControl : ToggleButton, IElementControl
	{
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Return is not passed to the base handler, so it does not toggle the button.
			if (e.Key != Key.Return)
			{
				base.OnKeyDown(e);
			}
		}

		// IElementControl

		object IElementControl.DataContext
		{
			get { return DataContext; }
			set { DataContext = value; }
		}

		object IElementControl.Tag
		{
			get { return Tag; }
			set { Tag = value; }
		}
	}
}
