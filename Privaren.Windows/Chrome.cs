/*
 * A localizable, named entry that carries the window-chrome Style, which XAML content sets. The
 * shared Default is loaded from Assets/DefaultChrome.xaml the first time the type is used.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace Privaren.Windows
{
    [ContentProperty("Style")]
    [DefaultProperty("Style")]
    public class Chrome : LocalizationNamedViewModelBase
    {
        private static readonly Chrome s_default;
        private Style _style;

        public static Chrome Default
        {
            get { return s_default; }
        }

        public Style Style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                {
                    _style = value;
                    OnPropertyChanged("Style");
                }
            }
        }

        /// <summary>
        /// If the asset fails to load or its root isn't a Chrome, the type initializer throws and
        /// the Chrome type becomes unusable.
        /// </summary>
        static Chrome()
        {
            var uri = new Uri("/Privaren.Windows;component/Assets/DefaultChrome.xaml", UriKind.Relative);
            s_default = (Chrome)Application.LoadComponent(uri);
        }

        public Chrome()
        {
        }
    }
}
