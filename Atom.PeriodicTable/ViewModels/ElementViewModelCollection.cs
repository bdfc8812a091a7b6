using System.Collections.Generic;
using Privaren.ViewModels;

namespace Atom.PeriodicTable.ViewModels
{
	/// <summary>
	/// Represents the collection of "ElementViewModel" view model objects
	/// </summary>
	public class ElementViewModelCollection : ViewModelCollectionBase<ElementViewModel>
	{
		public ElementViewModelCollection()
			: base()
		{
		}

		public ElementViewModelCollection(IEnumerable<ElementViewModel> collection)
			: base(collection)
		{
		}
	}
}
