/*
 * Extends ObservableCollection so listeners can watch property changes inside items as well as
 * additions and removals. As items enter or leave, a handler is attached to or detached from each
 * item's PropertyChanged, and that handler re-raises the change through ItemPropertyChanged with
 * the item as sender.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace AutoWL
{
    public class PropertyObservableCollection<T> : ObservableCollection<T>
    {
        public event PropertyChangedEventHandler ItemPropertyChanged;
        private void Item_ProperytChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = ItemPropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public bool IsItemTypeImplementNotifyPropertyChanged
        {
            get
            {
                return typeof(T).GetInterfaces().Contains(typeof(INotifyPropertyChanged));
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            // A Replace carries both NewItems and OldItems, so one call hooks the new item and
            // unhooks the old; an item added twice is hooked twice and raises ItemPropertyChanged
            // twice per change.
            if (IsItemTypeImplementNotifyPropertyChanged)
            {
                if (e.NewItems != null)
                {
                    foreach (T item in e.NewItems)
                    {
                        ((INotifyPropertyChanged)item).PropertyChanged += Item_ProperytChanged;
                    }
                }

                if (e.OldItems != null)
                {
                    foreach (T item in e.OldItems)
                    {
                        ((INotifyPropertyChanged)item).PropertyChanged -= Item_ProperytChanged;
                    }
                }
            }

        }

        /// <summary>
        /// Clear raises Reset without the old items: their handlers are detached here.
        /// </summary>
        protected override void ClearItems()
        {
            if (IsItemTypeImplementNotifyPropertyChanged)
            {
                foreach (T item in this)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= Item_ProperytChanged;
                }
            }
            // Detaching must come first, because after base.ClearItems the collection is empty and
            // its items can no longer be enumerated.
            base.ClearItems();
        }
    }
}
