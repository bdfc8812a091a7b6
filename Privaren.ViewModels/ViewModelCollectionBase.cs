using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Privaren.ViewModels
{
    /// <summary>
    /// Observable collection of view models that can also raise PropertyChanged for its own properties.
    /// </summary>
    public abstract class ViewModelCollectionBase<T> : ObservableCollection<T>
    {
        protected ViewModelCollectionBase()
        {
        }

        protected ViewModelCollectionBase(IEnumerable<T> collection)
            : base(collection)
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
