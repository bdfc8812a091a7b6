using System;
using System.Windows;

namespace Privaren.Windows
{
    /// <summary>
    /// A style dictionary merged into the application's resources; merged again, after the theme's
    /// dictionary, each time the theme changes, so its styles take the new theme's resources.
    /// </summary>
    public sealed class ThemedResources
    {
        private readonly Uri _uri;
        private ResourceDictionary _resources;

        public ThemedResources(Uri uri)
        {
            if (uri == null) throw new ArgumentNullException("uri");

            _uri = uri;
            Merge();
            Appl.Instance.ThemeChanged += Appl_ThemeChanged;
        }

        private void Merge()
        {
            _resources = (ResourceDictionary)Application.LoadComponent(_uri);
            Appl.Instance.AddResources(_resources);
        }

        private void Appl_ThemeChanged(object sender, EventArgs e)
        {
            Appl.Instance.RemoveResources(_resources);
            Merge();
        }
    }
}
