/*
 * Supplies the fixed string keys for shared window, button, layout and data-form resources, and
 * ties the creation of two ThemedResources sets to the first use of those keys. Each property
 * returns the same literal on every read. The explicit static constructor keeps the type from
 * being initialised early. As a result, both ThemedResources fields are created just before code
 * first touches any member of the class, and not before.
 */
using System;
using System.Windows;
using Privaren.Windows;

namespace Atom.Assets {
	
	public static class BaseStylesKeys {
		
		// Precise type initialisation: reading any key merges the dictionaries below.
		static BaseStylesKeys() { }
		
		/// <summary>
		/// Keys come in three forms: ones with a "Privaren_" prefix, ones with an
		/// "AwComputingWindow_" prefix, and bare names. The returned string is the key itself, so
		/// editing a literal changes the key every caller receives, while renaming the property
		/// does not.
		/// </summary>
		public static String WindowFontSize {
			get { return "Privaren_WindowFontSize"; }
		}
		
		public static String BaseChromeWindowStyle {
			get { return "Privaren_BaseChromeWindowStyle"; }
		}
		
		public static String OkButtonStyle {
			get { return "AwComputingWindow_OkButtonStyle"; }
		}
		
		public static String ApplyButtonStyle {
			get { return "AwComputingWindow_ApplyButtonStyle"; }
		}
		
		public static String CancelButtonStyle {
			get { return "AwComputingWindow_CancelButtonStyle"; }
		}
		
		/// <summary>
		/// The window layout keys name grid and stack-panel styles for the root, content and button
		/// areas, plus two margin keys for content items.
		/// </summary>
		public static String WindowRootGridStyle {
			get { return "WindowRootGridStyle"; }
		}
		
		public static String WindowContentGridStyle {
			get { return "WindowContentGridStyle"; }
		}
		
		public static String WindowContentItemMargin {
			get { return "WindowContentItemMargin"; }
		}
		
		public static String WindowContentItemBackwardMargin {
			get { return "WindowContentItemBackwardMargin"; }
		}
		
		public static String WindowButtonsGridStyle {
			get { return "WindowButtonsGridStyle"; }
		}
		
		public static String LeftButtonsStackPanelStyle {
			get { return "LeftButtonsStackPanelStyle"; }
		}
		
		public static String CenterButtonsStackPanelStyle {
			get { return "CenterButtonsStackPanelStyle"; }
		}
		
		public static String RightButtonsStackPanelStyle {
			get { return "RightButtonsStackPanelStyle"; }
		}
		
		/// <summary>
		/// The DataForm_ keys cover a header margin and text style, a value margin and container
		/// styles, and one value style per editor kind. A new editor kind needs a key of its own
		/// here.
		/// </summary>
		public static String DataForm_HeaderMargin {
			get { return "DataForm_HeaderMargin"; }
		}
		
		public static String DataForm_ValueMargin {
			get { return "DataForm_ValueMargin"; }
		}
		
		public static String DataForm_HeaderTextBlockStyle {
			get { return "DataForm_HeaderTextBlockStyle"; }
		}
		
		public static String DataForm_ValueContainerFrameworkElementStyle {
			get { return "DataForm_ValueContainerFrameworkElementStyle"; }
		}
		
		public static String DataForm_ValueUserControlStyle {
			get { return "DataForm_ValueUserControlStyle"; }
		}
		
		public static String DataForm_ValueTextBlockStyle {
			get { return "DataForm_ValueTextBlockStyle"; }
		}
		
		public static String DataForm_ValueTextBoxStyle {
			get { return "DataForm_ValueTextBoxStyle"; }
		}
		
		public static String DataForm_ValueCheckBoxStyle {
			get { return "DataForm_ValueCheckBoxStyle"; }
		}
		
		public static String DataForm_ValueComboBoxStyle {
			get { return "DataForm_ValueComboBoxStyle"; }
		}
		
		public static String DataForm_ValueNumericEditorStyle {
			get { return "DataForm_ValueNumericEditorStyle"; }
		}
		
		public static String DataForm_ValueNumericComboBoxStyle {
			get { return "DataForm_ValueNumericComboBoxStyle"; }
		}
		
		public static String DataForm_ValueRangeControlStyle {
			get { return "DataForm_ValueRangeControlStyle"; }
		}
		
		public static String DataForm_ValueItemsControlStyle {
			get { return "DataForm_ValueItemsControlStyle"; }
		}

		
		/// <summary>
		/// Static field initializers run in textual order, so this set is created before the AutoWL
		/// one. If either constructor throws, type initialisation fails, and every later read of
		/// any key in this class throws TypeInitializationException.
		/// </summary>
		private static ThemedResources s_resources =
			new ThemedResources(new Uri("/Atom.Assets;component/Assets/BaseStyles.xaml", UriKind.Relative));
        private static ThemedResources s_autoWLResources =
            new ThemedResources(new Uri("/AutoWL;component/Assets/Styles.xaml", UriKind.Relative));
	}
}
