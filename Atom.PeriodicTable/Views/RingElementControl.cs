/*
 * Element toggle button for the ring layout. It moves itself by the Shift of its Geometry; setting
 * Geometry to null removes the offset.
 */
using System.Windows;
using System.Windows.Media;

namespace Atom.PeriodicTable.Views
{
	public class RingElementControl : BaseElementControl
	{
		static public readonly DependencyProperty GeometryProperty =
			DependencyProperty.Register("Geometry", typeof(RingElementGeometry), typeof(RingElementControl), new UIPropertyMetadata(
				null,
				new PropertyChangedCallback(OnGeometryChanged)
			));

		public RingElementGeometry Geometry
		{
			get { return (RingElementGeometry)GetValue(GeometryProperty); }
			set { SetValue(GeometryProperty, value); }
		}

		static private void OnGeometryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RingElementControl instance = (RingElementControl)d;
			RingElementGeometry geometry = (RingElementGeometry)e.NewValue;

			if (geometry == null)
			{
				instance.RenderTransform = null;
				return;
			}

			// A render transform leaves layout unchanged, so the control keeps its layout slot and
			// only its drawing and hit area move.
			instance.RenderTransform = new TranslateTransform
			{
				X = geometry.Shift.X,
				Y = geometry.Shift.Y,
			};
		}
	}
}
