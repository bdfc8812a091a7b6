/*
 * A localizable, named entry pairing a display name with a CultureInfo set as XAML content.
 * Culture never reads null: a null field or assignment yields the invariant culture, so the
 * Default language stands for invariant.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;

namespace Privaren.Windows
{
    [ContentProperty("Culture")]
    [DefaultProperty("Culture")]
    public class Language : LocalizationNamedViewModelBase
    {
        private static readonly Language s_default = new Language();
        private CultureInfo _culture;

        public static Language Default
        {
            get { return s_default; }
        }

        public CultureInfo Culture
        {
            get { return _culture ?? CultureInfo.InvariantCulture; }
            set
            {
                // The comparison uses the raw field, so assigning null to a fresh instance leaves
                // the field null, yet Culture still reads invariant.
                if (_culture != value)
                {
                    _culture = value ?? CultureInfo.InvariantCulture;
                    OnPropertyChanged("Culture");
                }
            }
        }

        public Language()
        {
            Culture = null;
        }

        public Language(CultureInfo culture)
        {
            Culture = culture;
        }
    }
}
