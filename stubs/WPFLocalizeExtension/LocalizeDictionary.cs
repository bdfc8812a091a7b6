// Stand-in for WPFLocalizeExtension.Engine.LocalizeDictionary (WPFLocalizeExtension library, not
// served here): holds the culture that LocText looks its strings up in and tells when it changes.
using System.ComponentModel;
using System.Globalization;

namespace WPFLocalizeExtension.Engine
{
    public sealed class LocalizeDictionary : INotifyPropertyChanged
    {
        private static readonly LocalizeDictionary s_instance = new LocalizeDictionary();
        private CultureInfo _culture = CultureInfo.CurrentUICulture;

        public event PropertyChangedEventHandler PropertyChanged;

        public static LocalizeDictionary Instance
        {
            get { return s_instance; }
        }

        public CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                _culture = value ?? CultureInfo.InvariantCulture;
                var handler = PropertyChanged;
                if (handler != null) { handler(this, new PropertyChangedEventArgs("Culture")); }
            }
        }
    }
}
