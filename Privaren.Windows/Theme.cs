/*
 * Pairs a display-name key with a skin, and lets the caller add or remove that skin's resources in
 * a merged-dictionary collection.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Privaren.Themes.Skins;

namespace Privaren.Windows
{
	/// <summary>
	/// Represent a Theme
	/// </summary>
	public class Theme : LocalizationNamedViewModelBase
	{
		private static readonly Theme s_default = new Theme {
			DisplayNameKey = null,
			Skin = Skin.Null
		};

		/// <summary>
		/// Get's the default WPF theme.
		/// </summary>
		public static Theme Default {
			get { return s_default; }
		}

		private Skin _skin;

		public Skin Skin {
			// A field left unset or set to null reads as Skin.Null, so Load and Unload always have
			// a skin to call.
			get { return _skin ?? Skin.Null; }
			set {
				if (_skin != value) {
					_skin = value ?? Skin.Null;
					OnPropertyChanged("Skin");
				}
			}
		}

		public void Load(Collection<ResourceDictionary> mergedDictionaries) {
			Skin.Load(mergedDictionaries);
		}

		public void Unload(Collection<ResourceDictionary> mergedDictionaries) {
			Skin.Unload(mergedDictionaries);
		}


	}
}
