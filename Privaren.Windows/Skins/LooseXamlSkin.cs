/*
 * Skin backed by one XAML resource dictionary at a URI. Load reads it through
 * Application.LoadComponent the first time, caches it, and adds that same instance to the merged
 * dictionaries. Unload removes that instance.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace Privaren.Themes.Skins
{
    /// <summary>
    /// A skin whose resources are one XAML resource dictionary, loaded on first use.
    /// </summary>
    public class LooseXamlSkin : Skin
    {
        private readonly Uri _uri;
        /// <summary>
        /// Null until the first Load. Kept afterwards, so every Load adds the very object that
        /// Unload removes.
        /// </summary>
        private ResourceDictionary _resources;

        public LooseXamlSkin(string name, Uri uri)
        {
            if (uri == null) throw new ArgumentNullException("uri");

            Name = name;
            _uri = uri;
        }

        public string Name { get; private set; }

        public override void Load(Collection<ResourceDictionary> mergedDictionaries)
        {
            if (_resources == null)
            {
                _resources = (ResourceDictionary)Application.LoadComponent(_uri);
            }
            mergedDictionaries.Add(_resources);
        }

        public override void Unload(Collection<ResourceDictionary> mergedDictionaries)
        {
            if (_resources != null)
            {
                mergedDictionaries.Remove(_resources);
            }
        }
    }
}
