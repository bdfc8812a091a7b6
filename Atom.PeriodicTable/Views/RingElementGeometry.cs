using System.Windows;
using System.Windows.Media;

using Privaren.ViewModels;

namespace Atom.PeriodicTable.Views
{
    /// <summary>
    /// Geometry helper for rings and wedges.
    /// </summary>
    public class RingElementGeometry : ViewModelBase
    {
        public double InnerRadius { get; private set; }
        public double OuterRadius { get; private set; }
        public double InnerStartAngle { get; private set; }
        public double InnerEndAngle { get; private set; }
        public double OuterStartAngle { get; private set; }
        public double OuterEndAngle { get; private set; }

        /// <summary>
        /// Encapsulate geometry object for rendering ring element.
        /// </summary>
        /// <param name="innerRadius">relative to center of data source.</param>
        /// <param name="outerRadius">relative to center of data source.</param>
        /// <param name="innerStartAngle">original inner start angle.</param>
        /// <param name="innerEndAngle">original inner end angle.</param>
        /// <param name="outerStartAngle">original outer start angle.</param>
        /// <param name="outerEndAngle">original outer end angle.</param>
        public RingElementGeometry(double innerRadius, double outerRadius,
            double innerStartAngle, double innerEndAngle,
            double outerStartAngle, double outerEndAngle)
        {
            // (1) radial params
            //deg shift = (iSa + iEa + oSa + oEa) / 4 deg
            double shift = (innerStartAngle + innerEndAngle + outerStartAngle + outerEndAngle) * 0.25;
            
            // (2) find adjusted center
            // radial length = (ir + or) / 2
            double radii = (innerRadius + outerRadius) * 0.5;

            // use shift to create adjusted points
            var cPoint = new Point(radii, 0);
            var iPoint = new Point(innerRadius, 0);
            var oPoint = new Point(outerRadius, 0);

            // build ajusted matrix
            var matrix = new Matrix();
            matrix.SetIdentity();
            matrix.Rotate(shift);
            Point c = matrix.Transform(cPoint);
            Vector shiftVector = (Vector)c;

            // (3) find points for angle
            // (4) normalize points to center
            matrix.SetIdentity();
            matrix.Rotate(innerStartAngle);
            Point iStart = matrix.Transform(iPoint) - shiftVector;

            matrix.SetIdentity();
            matrix.Rotate(innerEndAngle);
            Point iEnd = matrix.Transform(iPoint) - shiftVector;

            matrix.SetIdentity();
            matrix.Rotate(outerStartAngle);
            Point oStart = matrix.Transform(oPoint) - shiftVector;

            matrix.SetIdentity();
            matrix.Rotate(outerEndAngle);
            Point oEnd = matrix.Transform(oPoint) - shiftVector;

            // (5) apply values
            InnerRadius = innerRadius;
            OuterRadius = outerRadius;
            InnerStartAngle = innerStartAngle;
            InnerEndAngle = innerEndAngle;
            OuterStartAngle = outerStartAngle;
            OuterEndAngle = outerEndAngle;
            Shift = shiftVector;
            InnerStartPoint = iStart;
            InnerEndPoint = iEnd;
            OuterStartPoint = oStart;
            OuterEndPoint = oEnd;
        }

        public Vector Shift { get; private set; }
        public Point InnerStartPoint { get; private set; }
        public Point InnerEndPoint { get; private set; }
        public Point OuterStartPoint { get; private set; }
        public Point OuterEndPoint { get; private set; }
    }

}
