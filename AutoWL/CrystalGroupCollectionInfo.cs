/*
 * Keeps a bindable list of crystal groups together with the sum of their CrystalsLength. The sum
 * is recomputed from the list's own ListChanged notifications and announced through
 * CrystalsLengthChanged.
 */
using System;
using System.Linq;
using System.ComponentModel;

namespace AutoWL
{
    public class CrystalGroupCollectionInfo: BindingList<CrystalGroupInfo>
    {
        public event EventHandler CrystalsLengthChanged;

        protected virtual void OnCrystalsLengthChanged(EventArgs e)
        {

            EventHandler handler = CrystalsLengthChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public int TotalCrystalsLength
        {
            get;
            private set;
        }

        public CrystalGroupCollectionInfo()
        {
            ListChanged += CrystalGroupCollectionInfo_ListChanged;
        }

        /// <summary>
        /// Recomputes the whole sum for resets, adds, deletions and item changes that name
        /// CrystalsLength, and ignores other property changes. The name string must match the one
        /// CrystalGroupInfo passes to PropertyChanged, which BindingList forwards as ItemChanged.
        /// </summary>
        void CrystalGroupCollectionInfo_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset ||
                e.ListChangedType == ListChangedType.ItemAdded ||
                e.ListChangedType == ListChangedType.ItemDeleted ||
                (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null && e.PropertyDescriptor.Name == "CrystalsLength"))
            {
                TotalCrystalsLength = this.Sum(item => item.CrystalsLength);
                OnCrystalsLengthChanged(EventArgs.Empty);
            }
        }
    }
}
