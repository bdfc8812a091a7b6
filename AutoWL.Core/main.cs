/*
 * Holds the data types for a scanning calculation: coordinate/value points, polynomial coefficient
 * sets, ranges, scan status objects and scan result containers. The `Function` class keeps sampled
 * coordinates and values as two parallel arrays of equal length and raises `PropertyChanged`
 * whenever `Length`, `Coords` or `Values` is replaced. `Peaks` is a `Function` with no added
 * behaviour. The status and result classes allocate their arrays from the sizes passed to their
 * constructors.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#pragma warning disable
[assembly: global::System.Reflection.AssemblyTitle("AutoWL.Core")]
[assembly: global::System.Reflection.AssemblyVersion("1.0.0.0")]

namespace AutoWL
{
    /// <summary>
    /// Pairs a coordinate with its value; the constructor stores x in `Coord` and y in `Value`.
    /// </summary>
    public struct FunctionPoint64F
    {
        public double Coord;

        public double Value;

        public FunctionPoint64F(double x, double y)
        {
            Coord = x;
            Value = y;
        }
    }

    public struct FunctionPoint
    {
        public double Coord;

        public double Value;

        public FunctionPoint(double coord, double value)
        {
            Coord = coord;
            Value = value;
        }
    }

    /// <summary>
    /// Stores polynomial coefficients in one array whose length is degree plus one. A default
    /// instance has a null array, so `Pow` throws `InvalidOperationException` and every `Cn`
    /// accessor throws. Copying the struct copies only the array reference, so both copies share
    /// and change the same coefficients.
    /// </summary>
    public struct Spline3
    {
        private double[] _coeffs;

        public double[] Coeffs
        {
            // Returns the internal array itself, so writing to its elements changes this spline's
            // coefficients.
            get
            {
                return _coeffs;
            }
        }

        /// <summary>
        /// Degree is the array length minus one; for example, the four-argument constructor
        /// allocates 4 slots, so `Pow` is 3.
        /// </summary>
        public int Pow
        {
            get
            {
                if (Coeffs == null)
                {
                    throw new InvalidOperationException("Coefficients are not initialized.");
                }
                if (Coeffs.Length <= 0)
                {
                    throw new InvalidOperationException("Coefficients length should be greater than 0.");
                }
                return Coeffs.Length - 1;
            }
        }

        /// <summary>
        /// Each `Cn` accessor indexes the array directly, so reading or writing a coefficient above
        /// `Pow` throws `IndexOutOfRangeException`.
        /// </summary>
        public double C0
        {
            get
            {
                return Coeffs[0];
            }
            set
            {
                Coeffs[0] = value;
            }
        }

        public double C1
        {
            get
            {
                return Coeffs[1];
            }
            set
            {
                Coeffs[1] = value;
            }
        }

        public double C2
        {
            get
            {
                return Coeffs[2];
            }
            set
            {
                Coeffs[2] = value;
            }
        }

        public double C3
        {
            get
            {
                return Coeffs[3];
            }
            set
            {
                Coeffs[3] = value;
            }
        }

        public double C4
        {
            get
            {
                return Coeffs[4];
            }
            set
            {
                Coeffs[4] = value;
            }
        }

        public double C5
        {
            get
            {
                return Coeffs[5];
            }
            set
            {
                Coeffs[5] = value;
            }
        }

        /// <summary>
        /// `: this()` zero-initializes `_coeffs`, which lets the constructor call `InitWithPow`
        /// before it sets any field.
        /// </summary>
        public Spline3(double c0, double c1, double c2, double c3, double c4, double c5)
            : this()
        {
            // The array must be allocated before the `Cn` setters run, because they write into it.
            InitWithPow(5);
            C0 = c0;
            C1 = c1;
            C2 = c2;
            C3 = c3;
            C4 = c4;
            C5 = c5;
        }

        public Spline3(double c0, double c1, double c2, double c3, double c4)
            : this()
        {
            InitWithPow(4);
            C0 = c0;
            C1 = c1;
            C2 = c2;
            C3 = c3;
            C4 = c4;
        }

        public Spline3(double c0, double c1, double c2, double c3)
            : this()
        {
            InitWithPow(3);
            C0 = c0;
            C1 = c1;
            C2 = c2;
            C3 = c3;
        }

        public Spline3(double c0, double c1, double c2)
            : this()
        {
            InitWithPow(2);
            C0 = c0;
            C1 = c1;
            C2 = c2;
        }

        /// <summary>
        /// A `pow` of 0 or less is rejected, so the array always has at least two slots; for
        /// example, `pow` 2 gives a three-element array.
        /// </summary>
        private void InitWithPow(int pow)
        {
            if (pow <= 0)
            {
                throw new ArgumentOutOfRangeException("pow", "Should be greater than 0.");
            }
            _coeffs = new double[pow + 1];
        }
    }

    public struct CountedRange
    {
        public double From;

        public double To;

        public int Count;

        /// <summary>
        /// Returns the midpoint as `From` plus half the span; for example, `From` 2 and `To` 6 give
        /// 2 + 4/2 = 4. Reversed bounds also give the midpoint, since the span is negative. `Count`
        /// plays no part.
        /// </summary>
        public double GetMedian()
        {
            return From + (To - From) / 2.0;
        }
    }

    public struct FlexScanArea
    {
        public double C1;

        public double C2;

        public double C1C2Ratio;

        /// <summary>
        /// Stores the ratio exactly as passed; it is not computed from `c1` and `c2`.
        /// </summary>
        public FlexScanArea(double c1, double c2, double c1c2Ratio)
        {
            C1 = c1;
            C2 = c2;
            C1C2Ratio = c1c2Ratio;
        }
    }

    /// <summary>
    /// Has no members; it gives `ScanStatus1D` and `ScanStatus2D` a common base type.
    /// </summary>
    public class ScanStatus
    {
        public ScanStatus()
        {
        }
    }

    public class ScanStatus1D : ScanStatus
    {
        public int ComputedStartIndex;

        public int ComputedFinishIndex;

        public double RoughMedian;

        public double RoughMaximum;

        public double PeakThreshold;

        public double[] Values;

        public ScanStatus1D(double peakThreshold, double roughMedian, double roughMaximum, int num)
        {
            PeakThreshold = peakThreshold;
            // Both indices start at -1, which lies outside any valid index of `Values`.
            ComputedStartIndex = -1;
            ComputedFinishIndex = -1;
            RoughMedian = roughMedian;
            RoughMaximum = roughMaximum;
            // Allocates `num` zeros; a negative `num` throws when the array is created.
            Values = new double[num];
        }
    }

    public class ScanStatus2D : ScanStatus
    {
        public double RoughMedian;

        public double RoughMinimum;

        public double RoughMaximum;

        public double[,] Values;

        /// <summary>
        /// `RoughMinimum` is not set here, so it stays 0.0.
        /// </summary>
        public ScanStatus2D(double roughMedian, double roughMaximum, int num1, int num2)
        {
            RoughMedian = roughMedian;
            RoughMaximum = roughMaximum;
            Values = new double[num1, num2];
        }
    }

    public class ScanResult1D
    {
        public bool HasPeak;

        public int Num;

        public int MaximumIndex;

        public double RoughMedian;

        public double MaximumValue;

        public Spline3 MaximumSpline;

        public double[] Maximums;

        public Spline3[] Splines;

        /// <summary>
        /// `Num` is not set by this constructor and stays 0. Each `Splines` element starts as a
        /// default `Spline3` with a null coefficient array until it is assigned.
        /// </summary>
        public ScanResult1D(int num)
        {
            HasPeak = false;
            Maximums = new double[num];
            Splines = new Spline3[num];
        }
    }

    public class ScanResult2D
    {
        public int Num1;

        public int Num2;

        public int MaximumIndex1;

        public int MaximumIndex2;

        public double RoughMedian;

        public double MinimumValue;

        public double MaximumValue;

        public Spline3 MaximumSpline;

        public double[,] Maximums;

        public Spline3[,] Splines;

        /// <summary>
        /// `Num1`, `Num2` and the maximum fields are not set here and stay at their defaults.
        /// </summary>
        public ScanResult2D(int num1, int num2)
        {
            Maximums = new double[num1, num2];
            Splines = new Spline3[num1, num2];
        }
    }

    /// <summary>
    /// Keeps `Length` equal to the length of both arrays whenever they are set through `Init`. The
    /// property setters are public, though, and do not check lengths.
    /// </summary>
    public class Function : INotifyPropertyChanged
    {
        private int _length;

        private double[] _coords;

        private double[] _values;

        private PropertyChangedEventHandler _propertyChanged;

        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                if (_length != value)
                {
                    _length = value;
                    RaisePropertyChanged("Length");
                }
            }
        }

        public double[] Coords
        {
            get
            {
                return _coords;
            }
            set
            {
                // The check compares references, so changing elements in place raises no event,
                // while assigning a new array with equal contents does.
                if (_coords != value)
                {
                    _coords = value;
                    RaisePropertyChanged("Coords");
                }
            }
        }

        public double[] Values
        {
            get
            {
                return _values;
            }
            set
            {
                if (_values != value)
                {
                    _values = value;
                    RaisePropertyChanged("Values");
                }
            }
        }

        public Function(double[] coords, double[] values)
        {
            Init(coords, values);
        }

        public Function(int length)
        {
            Init(length);
        }

        public Function()
        {
            Init(0);
        }

        /// <summary>
        /// The arrays are stored without copying, so the caller's arrays become this function's
        /// data. Arguments are checked before anything is assigned, so a failed call leaves the
        /// object unchanged.
        /// </summary>
        protected void Init(double[] coords, double[] values)
        {
            if (coords == null)
            {
                throw new ArgumentNullException("coords");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }
            if (coords.Length != values.Length)
            {
                throw new ArgumentOutOfRangeException("coords", "Length of array should be same as length of \"values\" array.");
            }
            // Assignments go through the property setters, so each one can raise
            // `PropertyChanged`. During construction nothing has subscribed yet, so nothing fires.
            Coords = coords;
            Values = values;
            Length = coords.Length;
        }

        /// <summary>
        /// A length of 0 gives two empty arrays and is what the parameterless constructor uses.
        /// </summary>
        protected void Init(int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length", "Should be greater than or equal to 0.");
            }
            Coords = new double[length];
            Values = new double[length];
            // `Length` is set after both arrays, so a handler that reacts to it already sees
            // arrays of the new size.
            Length = length;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged
        {
            // `Synchronized` locks on the instance, so concurrent subscribe and unsubscribe calls
            // do not lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }

        protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is copied to a local variable, so a removal between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler propertyChanged = _propertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(sender, e);
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            raise_PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class Peaks : Function
    {
        public Peaks(double[] coords, double[] values)
            : base(coords, values)
        {
        }

        public Peaks(int length)
            : base(length)
        {
        }

        /// <summary>
        /// Chains implicitly to `Function()`, which calls `Init(0)` and so starts with empty
        /// arrays.
        /// </summary>
        public Peaks()
        {
        }
    }
}
