using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Privaren.Windows
{
	/// <summary>
	/// Provides system wide settings for chrome based windows.
	/// </summary>
	public sealed class ChromeWindowSettings : System.ComponentModel.INotifyPropertyChanged
	{

		#region Singleton

		// Notify PropertyChanged "boiler plate" begins
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected void NotifyPropertyChanged(string propertyName) {
			var handler = PropertyChanged;
			if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}// Notify PropertyChanged ends

		private static ChromeWindowSettings _instance;

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		public static ChromeWindowSettings Instance {
			get {
				if (_instance == null) _instance = new ChromeWindowSettings();
				return _instance;
			}
		}

		#endregion Singleton


		public MenuItemCollection MenuItems {
			get { return _menuItems; }
			set {
				if (_menuItems != value) {
					_menuItems = value;
					NotifyPropertyChanged("MenuItems");
				}
			}
		}

		#region implementation

		private MenuItemCollection _menuItems;

		public MenuItemCollection CreateDefault() {
			IList list = (IList)Appl.Instance.Resources["WindowMenuItemCollection"];
			var items = new MenuItem[list.Count];
			list.CopyTo(items, 0);
			return new MenuItemCollection(items);
		}

		#endregion implementation

		/// <summary>
		/// Creates the settings with the default menu items.
		/// </summary>
		public ChromeWindowSettings() {
			MenuItems = CreateDefault();
		}
	}
}
