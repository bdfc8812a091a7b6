using System.Collections.ObjectModel;
using System.Windows;

namespace Privaren.Themes.Skins
{
    /// <summary>
    /// A set of resources that a theme puts into the application's merged dictionaries.
    /// </summary>
    public abstract class Skin
    {
        private static readonly Skin s_null = new NullSkin();

        /// <summary>
        /// The skin of the default WPF look: adds nothing.
        /// </summary>
        public static Skin Null
        {
            get { return s_null; }
        }

        public abstract void Load(Collection<ResourceDictionary> mergedDictionaries);

        public abstract void Unload(Collection<ResourceDictionary> mergedDictionaries);

        private sealed class NullSkin : Skin
        {
            public override void Load(Collection<ResourceDictionary> mergedDictionaries) { }

            public override void Unload(Collection<ResourceDictionary> mergedDictionaries) { }
        }
    }
}
