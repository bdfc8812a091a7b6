/*
 * Gives the periodic table views one place to get the resource keys of their named styles, and
 * each property returns a fixed string. A static field builds a ThemedResources object from a
 * relative pack URI to the assembly's style dictionary, so the first read of any key also
 * constructs that object.
 */
using System;
using Privaren.Windows;

namespace Atom.PeriodicTable.Assets
{
	static public class PeriodicTableStylesKeys
	{
		/// <summary>
		/// The URI names a component of the Atom.PeriodicTable assembly, so it resolves only while
		/// that assembly is loaded. Nothing else in the class assigns this field, so it is created
		/// once per type initialisation.
		/// </summary>
		static private ThemedResources s_resources = new ThemedResources(
			new Uri("/Atom.PeriodicTable;component/Assets/PeriodicTableStyles.xaml", UriKind.Relative)
		);

		// Precise type initialisation: reading any key merges the dictionary above.
		static PeriodicTableStylesKeys() { }

		/// <summary>
		/// The keys share one prefix and are plain literals, so reading one has no effect beyond
		/// the type's first-time initialisation.
		/// </summary>
		static public string PeriodicTableWindowStyle { get { return "Privaren_PeriodicTable_PeriodicTableWindowStyle"; } }
		static public string ElementsViewBaseStyle { get { return "Privaren_PeriodicTable_ElementsViewBaseStyle"; } }
		static public string BaseElementControlStyle { get { return "Privaren_PeriodicTable_BaseElementControlStyle"; } }
		static public string RectElementControlStyle { get { return "Privaren_PeriodicTable_RectElementControlStyle"; } }
		static public string SmallElementControlStyle { get { return "Privaren_PeriodicTable_SmallElementControlStyle"; } }
		static public string SmallLeftElementControlStyle { get { return "Privaren_PeriodicTable_SmallLeftElementControlStyle"; } }
		static public string SmallRightElementControlStyle { get { return "Privaren_PeriodicTable_SmallRightElementControlStyle"; } }
		static public string BigElementControlStyle { get { return "Privaren_PeriodicTable_BigElementControlStyle"; } }
		static public string RingElementControlStyle { get { return "Privaren_PeriodicTable_RingElementControlStyle"; } }
	}
}
