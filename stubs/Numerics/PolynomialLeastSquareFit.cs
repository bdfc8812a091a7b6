// Stand-in for PolynomialLeastSquareFit of an outside numerical-methods library (not served by any
// registry): gathers points and hands the least-squares fit on to MathNet.Numerics.
using System.Collections.Generic;
using NumericalMethods.DhbFunctionEvaluation;

namespace NumericalMethods.Approximation
{
    /// <summary>
    /// Least-squares fit of a polynomial of a given degree to accumulated points.
    /// </summary>
    public class PolynomialLeastSquareFit
    {
        private readonly int _degree;
        private readonly List<double> _x = new List<double>();
        private readonly List<double> _y = new List<double>();

        public PolynomialLeastSquareFit(int degree)
        {
            _degree = degree;
        }

        public void AccumulatePoint(double x, double y)
        {
            _x.Add(x);
            _y.Add(y);
        }

        /// <summary>
        /// The fitted polynomial.
        /// </summary>
        public PolynomialFunction Evaluate()
        {
            return new PolynomialFunction(MathNet.Numerics.Fit.Polynomial(_x.ToArray(), _y.ToArray(), _degree));
        }
    }
}
