/*
 * Holds Chrome objects in an observable collection so that bindings see each change; every
 * constructor only passes its arguments to the base.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Privaren.Windows
{
	/// <summary>
	/// Collection of <see cref="Chrome" /> objects.
	/// </summary>
	public class ChromeCollection : ObservableCollection<Chrome>
	{
		public ChromeCollection() : base() { }

		public ChromeCollection(List<Chrome> list) : base(list) { }

		public ChromeCollection(IEnumerable<Chrome> collection) : base(collection) { }
	}
}
