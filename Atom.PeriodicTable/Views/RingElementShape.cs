/*
 * Draws one ring sector for a RingElementGeometry as this control's content. The path is closed
 * and filled: it runs clockwise along the inner arc, goes straight out to the outer arc's end,
 * comes back counterclockwise along the outer arc and closes to the start. Its stroke and fill are
 * bound to this control's Foreground and Background, so styling the shape recolours the sector.
 * Setting Geometry to null removes the path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Atom.PeriodicTable.Views
{
	public class RingElementShape : ContentControl
	{
		static public readonly DependencyProperty GeometryProperty =
			DependencyProperty.Register("Geometry", typeof(RingElementGeometry), typeof(RingElementShape), new UIPropertyMetadata(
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
			RingElementShape instance = (RingElementShape)d;
			RingElementGeometry geometry = (RingElementGeometry)e.NewValue;

			if (geometry == null)
			{
				instance.Content = null;
				return;
			}

			// A new Path is built on each change of the property. Changes made inside the same
			// geometry object do not raise this callback, so they are not redrawn.
			instance.Content = instance.CreatePath(geometry);
		}

		private Path CreatePath(RingElementGeometry value)
		{
			Path path = new Path
			{
				Data = new PathGeometry
				{
					Figures = { CreatePathFigure(value) },
				},
				StrokeThickness = 2d
			};
			// The Source is this control, so the colours follow later changes of Foreground and
			// Background without depending on DataContext.
			path.SetBinding(Path.StrokeProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(ForegroundProperty),
			});
			path.SetBinding(Path.FillProperty, new Binding
			{
				Source = this,
				Path = new PropertyPath(BackgroundProperty),
			});
			return path;
		}

		private PathFigure CreatePathFigure(RingElementGeometry value)
		{
			PathFigure figure = new PathFigure
			{
				IsClosed = true,
				IsFilled = true,
				StartPoint = value.InnerStartPoint,
				Segments =
				{
					new ArcSegment
					{
						// Neither arc sets IsLargeArc, so each one is drawn as the shorter of the
						// two arcs between its end points.
						Point = value.InnerEndPoint,
						RotationAngle = value.InnerEndAngle - value.InnerStartAngle,
						Size = new Size(value.InnerRadius, value.InnerRadius),
						SweepDirection = SweepDirection.Clockwise,
					},
					new LineSegment
					{
						Point = value.OuterEndPoint,
					},
					new ArcSegment
					{
						Point = value.OuterStartPoint,
						RotationAngle = value.OuterEndAngle - value.OuterStartAngle,
						Size = new Size(value.OuterRadius, value.OuterRadius),
						SweepDirection = SweepDirection.Counterclockwise,
					},
				},
			};
			return figure;
		}
	}
}
