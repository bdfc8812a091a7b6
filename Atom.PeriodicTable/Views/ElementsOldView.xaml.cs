/*
 * Code-behind for one table layout; element binding comes from ElementsViewBase.
 */
using System.Windows;

namespace Atom.PeriodicTable.Views
{
	public partial class ElementsOldView : ElementsViewBase
	{
		public ElementsOldView()
			: base()
		{
			InitializeComponent();
		}
	}
}
