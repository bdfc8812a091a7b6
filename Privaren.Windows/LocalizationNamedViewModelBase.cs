/*
 * A base class for items shown by name in the UI. Each item takes IdCounter.Id when it is
 * constructed and is named either by literal DisplayName text or by a DisplayNameKey localization
 * key. Setting either one clears the other and rebuilds DisplayNameStyle, a ContentControl style
 * parsed at runtime. Its Content setter holds either the escaped text or a lex:LocText extension,
 * so a key-based name is resolved through the localization extension.
 */
using System;
using System.Security;
using System.Windows;
using System.Windows.Markup;

namespace Privaren.Windows
{
    public abstract class LocalizationNamedViewModelBase : Privaren.ViewModels.ViewModelBase
    {
        /// <summary>
        /// The doubled braces survive string.Format as single ones, keeping {x:Type ContentControl}
        /// intact; {0} becomes the Content value. The lex namespace is where LocText is resolved
        /// from.
        /// </summary>
        private const string DisplayNameStyleXamlFormatString =
@"<Style
		xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation""
		xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml""
		xmlns:lex=""http://schemas.root-project.org/xaml/presentation""
		TargetType=""{{x:Type ContentControl}}"">
	<Setter Property=""Content"" Value=""{0}"" />
</Style>";

        private int _id = IdCounter.Id;
        private string _displayName;
        private string _displayNameKey;
        private Style _displayNameStyle;

        public int Id
        {
            get { return _id; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName != value)
                {
                    // The two setters call each other, and the call chain stops. For example, with
                    // key K set, DisplayName = "A" clears the key. That calls DisplayName = null,
                    // which does nothing while the name field is still null, and then "A" is
                    // stored.
                    DisplayNameKey = null;
                    if (string.IsNullOrEmpty(value))
                    {
                        DisplayNameStyle = null;
                    }
                    else
                    {
                        // {} keeps the name from being read as a markup extension
                        string xaml = string.Format(DisplayNameStyleXamlFormatString, "{}" + SecurityElement.Escape(value));
                        // Escaping turns markup characters into entities, so Tom & Jerry becomes
                        // {}Tom &amp; Jerry, which the parser reads back as the literal text.
                        DisplayNameStyle = (Style)XamlReader.Parse(xaml);
                    }

                    _displayName = value;
                    OnPropertyChanged("DisplayName");
                }
            }
        }

        public string DisplayNameKey
        {
            get { return _displayNameKey; }
            set
            {
                if (_displayNameKey != value)
                {
                    DisplayName = null;
                    if (string.IsNullOrEmpty(value))
                    {
                        DisplayNameStyle = null;
                    }
                    else
                    {
                        // For example, ShinyRed's key gives {lex:LocText
                        // Privaren.Windows:ThemeResources:ShinyRed_Name}. The key goes in as-is,
                        // so it must be valid inside a markup extension.
                        var lex = string.Format("{{lex:LocText {0}}}", value);
                        string xaml = string.Format(DisplayNameStyleXamlFormatString, lex);
                        DisplayNameStyle = (Style)XamlReader.Parse(xaml);
                    }

                    _displayNameKey = value;
                    OnPropertyChanged("DisplayNameKey");
                }
            }
        }

        public Style DisplayNameStyle
        {
            get { return _displayNameStyle; }
            // Only the DisplayName and DisplayNameKey setters change this value.
            private set
            {
                if (_displayNameStyle != value)
                {
                    _displayNameStyle = value;
                    OnPropertyChanged("DisplayNameStyle");
                }
            }
        }
    }
}
