// Stand-in for WPFLocalizeExtension.Extensions.LocTextExtension (WPFLocalizeExtension library, not
// served here): {lex:LocText Assembly:Dictionary:Key} gives the string Key of the resources
// Dictionary in Assembly, in LocalizeDictionary's culture, and follows the culture when it changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Data;
using System.Windows.Markup;
using WPFLocalizeExtension.Engine;

[assembly: XmlnsDefinition("http://schemas.root-project.org/xaml/presentation", "WPFLocalizeExtension.Extensions")]

namespace WPFLocalizeExtension.Extensions
{
    [MarkupExtensionReturnType(typeof(object))]
    public class LocTextExtension : MarkupExtension, IValueConverter
    {
        private static readonly Dictionary<string, ResourceManager> s_managers = new Dictionary<string, ResourceManager>();

        public LocTextExtension()
        {
        }

        public LocTextExtension(string key)
        {
            Key = key;
        }

        [ConstructorArgument("key")]
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var binding = new Binding("Culture")
            {
                Source = LocalizeDictionary.Instance,
                Mode = BindingMode.OneWay,
                Converter = this,
            };
            return binding.ProvideValue(serviceProvider);
        }

        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Lookup(Key, value as CultureInfo);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The string "Assembly:Dictionary:Key" names, from the resources Dictionary of Assembly.
        /// </summary>
        public static string Lookup(string fullKey, CultureInfo culture)
        {
            string[] parts = (fullKey ?? string.Empty).Split(':');
            if (parts.Length != 3) { throw new ArgumentException("Assembly:Dictionary:Key expected", "fullKey"); }

            ResourceManager manager;
            lock (s_managers)
            {
                string dictionary = parts[0] + ":" + parts[1];
                if (!s_managers.TryGetValue(dictionary, out manager))
                {
                    Assembly assembly = Assembly.Load(parts[0]);
                    string suffix = "." + parts[1] + ".resources";
                    string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(suffix, StringComparison.Ordinal));
                    if (resourceName != null)
                    {
                        manager = new ResourceManager(resourceName.Substring(0, resourceName.Length - ".resources".Length), assembly);
                    }
                    s_managers[dictionary] = manager;
                }
            }
            return (manager != null ? manager.GetString(parts[2], culture) : null) ?? fullKey;
        }
    }
}
