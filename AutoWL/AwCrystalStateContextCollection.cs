/*
 * Keeps live counts of crystal contexts whose state is a computed state flagged valid, and of
 * those flagged checked. Added items have their PropertyChanged and StatePropertyChanged
 * subscribed, and removed items are unsubscribed. An item's State change is re-raised as
 * ItemStateChanged, which recounts both totals. A state property change is re-raised as
 * ItemStatePropertyChanged, which recounts only the total that property concerns. The collection
 * listens to its own events via Initialize, so every constructor must call it before item changes
 * can update the counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using Privaren.ViewModels;

namespace AutoWL
{
	public sealed class AwCrystalStateContextCollection : ViewModelCollectionBase<AwCrystalStateContext>
	{
		public event EventHandler ItemStateChanged;

        private void OnItemStateChanged(EventArgs e)
        {
            EventHandler handler = this.ItemStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

		public event PropertyChangedEventHandler ItemStatePropertyChanged;

		private void OnItemStatePropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.ItemStatePropertyChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private int _validCrystalsLength;

		public int ValidCrystalsLength
		{
			get { return _validCrystalsLength; }
			// Only the recount writes this, so it always reflects the last full scan.
			private set
			{
				if (_validCrystalsLength != value)
				{
					_validCrystalsLength = value;
					OnPropertyChanged("ValidCrystalsLength");
				}
			}
		}

		private int _checkedCrystalsLength;

		public int CheckedCrystalsLength
		{
			get { return _checkedCrystalsLength; }
			// The setter is public, but the next recount overwrites any value set from outside.
			set
			{
				if (_checkedCrystalsLength != value)
				{
					_checkedCrystalsLength = value;
					OnPropertyChanged("CheckedCrystalsLength");
				}
			}
		}

		public AwCrystalStateContextCollection()
		{
			Initialize();
		}

		public AwCrystalStateContextCollection(IEnumerable<AwCrystalStateContext> collection)
			: base(collection)
		{
			Initialize();
			// the items given were added without CollectionChanged: join them and count them now
			this_CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<AwCrystalStateContext>(this)));
		}

		public bool IsValid(Int32 globalIndex)
		{
			AwCrystalStateContext item = this[globalIndex];
			ComputedAwCrystalState state = item.State as ComputedAwCrystalState;
			// An item whose State is any other type, or null, fails the cast and counts as neither
			// valid nor checked.
			return state != null && state.IsValid == true;
		}

		public bool IsChecked(Int32 globalIndex)
		{
			AwCrystalStateContext item = this[globalIndex];
			ComputedAwCrystalState state = item.State as ComputedAwCrystalState;
			return state != null && state.IsChecked == true;
		}

		public bool IsAlreadyComputed(Int32 globalIndex)
		{
			AwCrystalStateContext item = this[globalIndex];
			// Already-succeeded items are recognised by the state's type alone and never count
			// toward either total.
			return item.State is AlreadySuccessAwCrystalState;
		}

		private void Initialize()
		{
			CollectionChanged += this_CollectionChanged;
			ItemStateChanged += this_ItemStateChanged;
			ItemStatePropertyChanged += this_ItemStatePropertyChanged;
		}

		private void this_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (AwCrystalStateContext i in e.OldItems)
				{
					i.PropertyChanged -= this.item_PropertyChanged;
					i.StatePropertyChanged -= this.item_StatePropertyChanged;
				}
			}

			if (e.NewItems != null)
			{
				foreach (AwCrystalStateContext i in e.NewItems)
				{
					i.PropertyChanged += this.item_PropertyChanged;
					i.StatePropertyChanged += this.item_StatePropertyChanged;
				}
			}

			// Both counts rescan every item, so each collection change costs time linear in Count.
			UpdateValidCrystalsLength();
			UpdateCheckedCrystalsLength();
		}

		private void this_ItemStateChanged(object sender, EventArgs e)
		{
			UpdateValidCrystalsLength();
			UpdateCheckedCrystalsLength();
		}

		private void this_ItemStatePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any other property name is ignored; the match is exact and case-sensitive.
			if (e.PropertyName == "IsValid")
			{
				UpdateValidCrystalsLength();
			}
			else if (e.PropertyName == "IsChecked")
			{
				UpdateCheckedCrystalsLength();
			}
		}

		private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "State")
			{
				OnItemStateChanged(EventArgs.Empty);
			}
		}

		private void item_StatePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnItemStatePropertyChanged(e);
		}

		private void UpdateValidCrystalsLength()
		{
			Int32 length = 0;
			for (Int32 i = 0; i < this.Count; i++)
			{
				if (IsValid(i))
				{
					length++;
				}
			}
			// Assigning through the property raises PropertyChanged only when the count actually
			// differs.
			this.ValidCrystalsLength = length;
		}

		private void UpdateCheckedCrystalsLength()
		{
			Int32 length = 0;
			for (Int32 i = 0; i < this.Count; i++)
			{
				if (IsChecked(i))
				{
					length++;
				}
			}
			this.CheckedCrystalsLength = length;
		}
	}
}
