/*
 * Builds a circular periodic table as the view's content. The elements are loaded, sorted by
 * atomic number and placed in order as ring sectors, one ring per period, inside a square grid.
 * Each sector is a styled RingElementControl that carries its symbol in Tag.
 */
using System.Linq;
using System.Windows.Controls;
using Atom.PeriodicTable.Assets;
using Atom.PeriodicTable.Models;

namespace Atom.PeriodicTable.Views
{
	/// <summary>
	/// Circular table: one ring per period around the centre, the period's elements as ring sectors
	/// in order of atomic number, starting at the top.
	/// </summary>
	public class ElementsMayanView : ElementsViewBase
	{
		/// <summary>
		/// These counts add up to 118. Any loaded symbols past that count get no sector, and the
		/// index test in the inner loop stops early if fewer elements are loaded.
		/// </summary>
		private static readonly int[] s_periodSizes = { 2, 8, 8, 18, 18, 32, 32 };
		private const double CentreRadius = 30d;
		private const double RingWidth = 36d;

		public ElementsMayanView()
			: base()
		{
			SetResourceReference(StyleProperty, PeriodicTableStylesKeys.ElementsViewBaseStyle);

			// The grid side is the outer diameter plus a 4-unit margin: 2 × (30 + 36 × 7) + 4 =
			// 568.
			double size = 2d * (CentreRadius + RingWidth * s_periodSizes.Length) + 4d;
			Grid root = new Grid { Width = size, Height = size };

			string[] symbols = ElementModelLoader.LoadElements2().OrderBy(e => e.AtomicNumber).Select(e => e.Symbol).ToArray();
			int index = 0;
			for (int period = 0; period < s_periodSizes.Length; period++)
			{
				double innerRadius = CentreRadius + RingWidth * period;
				double step = 360d / s_periodSizes[period];
				for (int i = 0; i < s_periodSizes[period] && index < symbols.Length; i++, index++)
				{
					// Angles start at -90 degrees, so each ring's first sector begins at the top.
					// In period 2 each of the 8 sectors spans 45 degrees.
					double start = -90d + step * i;
					RingElementControl control = new RingElementControl
					{
						Tag = symbols[index],
						Geometry = new RingElementGeometry(innerRadius, innerRadius + RingWidth, start, start + step, start, start + step),
					};
					control.SetResourceReference(StyleProperty, PeriodicTableStylesKeys.RingElementControlStyle);
					root.Children.Add(control);
				}
			}

			Content = root;
		}
	}
}
