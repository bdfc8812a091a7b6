/*
 * An observable list of Theme entries. Each constructor forwards to ObservableCollection, which
 * copies the given items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Privaren.Windows
{
    public class ThemeCollection : ObservableCollection<Theme>
    {
        public ThemeCollection() : base() { }
        public ThemeCollection(List<Theme> list) : base(list) { }
        public ThemeCollection(IEnumerable<Theme> collection) : base(collection) { } 
    }
}
