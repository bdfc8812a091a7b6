namespace AutoWL
{
    /// <summary>
    /// Represent a Pascal's Trangle with whole C-numbers.
    /// </summary>
    internal class PascalTriangle
    {
        private int _n;
        private int[] _matrix;

        /// <summary>
        /// Reading element with C-index n,k for Pascal's triangle.
        /// </summary>
        public int GetC(int n, int k)
        {
            return _matrix[k * _n + n];
        }

        public int N { get { return _n; } }

        #region Constructors
        public PascalTriangle()
            : this(10)
        {

        }

        public PascalTriangle(int nmax)
        {
            _n = nmax;
            Refresh();
        }
        #endregion
        #region private Methods
        /// <summary>
        /// Refresh matrix of C-numbers (matrix size). Method used for initializiation.
        /// </summary>
        private void Refresh()
        {
            _matrix = new int[(_n + 1) * (_n + 1)]; //Матрица C-чисел
            int i;
            for (i = 0; i <= _n; i++)
            {
                //k=0
                _matrix[i] = _matrix[i * (_n + 1)] = 1;
            }
            int l, k, o;
            for (l = 1; l < _n; l++)
            {
                for (k = 1; k <= _n - l; k++)
                {
                    //(l!=0) && (k!=0)
                    o = (l) * (_n + 1) + k;
                    _matrix[o] = _matrix[o - 1] + _matrix[o - (_n + 1)];
                }
            }

        }
        #endregion
        #region Default
        public static readonly PascalTriangle Default = new PascalTriangle();
        #endregion
    }
}
