/*
 * An observable list of Language entries. Each constructor forwards to ObservableCollection, which
 * copies the given items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Privaren.Windows
{
    public class LanguageCollection : ObservableCollection<Language>
    {
        public LanguageCollection() : base() { }
        public LanguageCollection(List<Language> list) : base(list) { }
        public LanguageCollection(IEnumerable<Language> collection) : base(collection) { } 
    }
}
