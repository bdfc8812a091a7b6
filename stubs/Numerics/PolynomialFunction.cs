// Stand-in for PolynomialFunction of an outside numerical-methods library (not served by any
// registry): the coefficients of a fitted polynomial, lowest power first.
namespace NumericalMethods.DhbFunctionEvaluation
{
    /// <summary>
    /// A polynomial given by its coefficients, lowest power first.
    /// </summary>
    public class PolynomialFunction
    {
        private readonly double[] _coefficients;

        public PolynomialFunction(double[] coefficients)
        {
            _coefficients = coefficients;
        }

        /// <summary>
        /// The coefficient of x^n.
        /// </summary>
        public double this[int n]
        {
            get { return _coefficients[n]; }
        }
    }
}
