/*
 * Represents one crystal inside a group, with its position given both as a global index and as an
 * index local to its group, plus its start pixel and peaks. It notifies bound listeners through
 * INotifyPropertyChanged. Setters raise the event only when the value actually changes, and
 * changing an index also raises the event for its one-based display number. Small helpers test
 * group position and adjacency from the local index.
 */
using System;
using System.ComponentModel;

namespace AutoWL
{
    public sealed class Crystal : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber that detaches between the null
        /// check and the call cannot cause a null invocation.
        /// </summary>
        private void RaisePropertyChanged(String propertyName)
        {
            var eventHandler = PropertyChanged;

            if (eventHandler != null)
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }

        private int _groupIndex;
        public int GroupIndex { get { return _groupIndex; } set { if (_groupIndex != value) { _groupIndex = value; RaisePropertyChanged("GroupIndex"); } } }

        private CrystalGroupInfo _groupInfo;
        public CrystalGroupInfo GroupInfo { get { return _groupInfo; } set { if (_groupInfo != value) { _groupInfo = value; RaisePropertyChanged("GroupInfo"); } } }

        private CrystalPeaks _peaks;
        public CrystalPeaks Peaks { get { return _peaks; } set { if (_peaks != value) { _peaks = value; RaisePropertyChanged("Peaks"); } } }

        private int _startPixel;
        public int StartPixel { get { return _startPixel; } set { if (_startPixel != value) { _startPixel = value; RaisePropertyChanged("StartPixel"); } } }

        private int _globalIndex;
        /// <summary>
        /// GlobalNumber is computed from this index, so bindings to it are told to refresh as well.
        /// </summary>
        public int GlobalIndex { get { return _globalIndex; } set { if (_globalIndex != value) { _globalIndex = value; RaisePropertyChanged("GlobalIndex"); RaisePropertyChanged("GlobalNumber"); } } }

        private int _localIndex;
        public int LocalIndex { get { return _localIndex; } set { if (_localIndex != value) { _localIndex = value; RaisePropertyChanged("LocalIndex"); RaisePropertyChanged("LocalNumber"); } } }

        private int _startCrystalIndex;
        public int StartCrystalIndex { get { return _startCrystalIndex; } set { if (_startCrystalIndex != value) { _startCrystalIndex = value; RaisePropertyChanged("StartCrystalIndex"); } } }

        public Int32 GlobalNumber { get { return GlobalIndex + 1; } }
        public Int32 LocalNumber { get { return LocalIndex + 1; } }

        public Crystal(Int32 groupIndex, CrystalGroupInfo groupInfo, CrystalPeaks peaks, Int32 globalIndex, Int32 localIndex, Int32 startPixel)
        {
            GroupIndex = groupIndex;
            GroupInfo = groupInfo;
            Peaks = peaks;
            GlobalIndex = globalIndex;
            LocalIndex = localIndex;
            // The two indices must already be assigned, since this gives the global index of the
            // group's first crystal: global 12 with local 2 gives 10.
            StartCrystalIndex = GlobalIndex - LocalIndex;
            StartPixel = startPixel;
        }

        /// <summary>
        /// Adjacency is judged by local index alone, so local 3 and 4 give true while 3 and 5 give
        /// false.
        /// </summary>
        public Boolean IsNeighbours(Crystal other)
        {
            return Math.Abs(LocalIndex - other.LocalIndex) == 1;
        }

        public Boolean IsFirstInGroup()
        {
            return LocalIndex == 0;
        }

        /// <summary>
        /// This needs GroupInfo to be set; with CrystalsLength 8, only the crystal at local index 7
        /// counts as last.
        /// </summary>
        public Boolean IsLastInGroup()
        {
            return LocalIndex == GroupInfo.CrystalsLength - 1;
        }
    }
}
