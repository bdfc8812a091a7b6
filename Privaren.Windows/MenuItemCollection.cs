using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Privaren.Windows
{
	/// <summary>
	/// Collection of <see cref="MenuItem" /> objects.
	/// </summary>
	public class MenuItemCollection : ObservableCollection<MenuItem>
	{
		public MenuItemCollection(IEnumerable<MenuItem> collection) : base(collection) { }
	}
}
