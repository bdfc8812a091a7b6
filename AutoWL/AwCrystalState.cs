/*
 * Models each stage of one crystal's processing as a separate view-model state object: not
 * started, searching with progress, identifying, computed with a result, invalid, unsuccessful,
 * and canceled. Every state keeps a back-reference to its AwCrystalStateContext and raises
 * PropertyChanged through ViewModelBase only when a property value actually changes. Computed
 * states receive their validity through the constructor. The success variants pass true and the
 * bad-result variants pass false, and validity cannot change afterwards. Already-computed states
 * also carry stored elements and two dates, from which a display interval is derived.
 */
using System;
using Privaren.ViewModels;

namespace AutoWL
{
	/// <summary>
	/// 
	/// </summary>
	public abstract class AwCrystalState : ViewModelBase
	{
		/// <summary>
		/// Back-reference to the owning context; the state does not subscribe to it.
		/// </summary>
		private AwCrystalStateContext _context;

		/// <summary>
		/// 
		/// </summary>
		public AwCrystalStateContext Context
		{
			get { return _context; }
			set
			{
				// Assigning the same context again raises no notification.
				if (_context != value)
				{
					_context = value;
					OnPropertyChanged("Context");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public AwCrystalState(AwCrystalStateContext context)
		{
			// Goes through the property setter; a null context is accepted here.
			this.Context = context;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public class UnstartedAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public UnstartedAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public abstract class ProcessingAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public ProcessingAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public class SearchingAwCrystalState : ProcessingAwCrystalState
	{
		/// <summary>
		/// Progress of the search stage.
		/// </summary>
		private double _completed;
		/// <summary>
		/// % выполнения этапа.
		/// </summary>
		public double Completed
		{
			get { return _completed; }
			set
			{
				if (_completed != value)
				{
					_completed = value;
					OnPropertyChanged("Completed");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public SearchingAwCrystalState(AwCrystalStateContext context) : base(context)
		{
			// Because the field already starts at 0, the equality check means this assignment
			// raises no PropertyChanged.
			Completed = 0;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public class IdentificationAwCrystalState : ProcessingAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public IdentificationAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public abstract class ComputedAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// Only the constructor can set this, so validity is fixed for the lifetime of a state
		/// object.
		/// </summary>
		private bool _isValid;
		/// <summary>
		/// 
		/// </summary>
		public bool IsValid
		{
			get { return _isValid; }
			private set
			{
				if (_isValid != value)
				{
					_isValid = value;
					OnPropertyChanged("IsValid");
				}
			}
		}

		/// <summary>
		/// Publicly settable, unlike IsValid; it starts equal to IsValid in the success and
		/// bad-result states, while the already-computed states take it from the caller.
		/// </summary>
		private bool _isChecked;
		/// <summary>
		/// 
		/// </summary>
		public bool IsChecked
		{
			get { return _isChecked; }
			set
			{
				if (_isChecked != value)
				{
					_isChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

		private CrystalResult _result;
		/// <summary>
		/// 
		/// </summary>
		public CrystalResult Result
		{
			get { return _result; }
			set
			{
				if (_result != value)
				{
					_result = value;
					OnPropertyChanged("Result");
				}
			}
		}

		/// <summary>
		/// Left null by every already-computed state, which passes null to the base constructor.
		/// </summary>
		private ScanResult2D _scanResult2D;
		/// <summary>
		/// 
		/// </summary>
		public ScanResult2D ScanResult2D
		{
			get { return _scanResult2D; }
			set
			{
				if (_scanResult2D != value)
				{
					_scanResult2D = value;
					OnPropertyChanged("ScanResult2D");
				}
			}
		}

		/// <summary>
		/// Left null by every already-computed state, in the same way as ScanResult2D.
		/// </summary>
		private ErrorFunction _errorFunction;
		/// <summary>
		/// 
		/// </summary>
		public ErrorFunction ErrorFunction
		{
			get { return _errorFunction; }
			set
			{
				if (_errorFunction != value)
				{
					_errorFunction = value;
					OnPropertyChanged("ErrorFunction");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public ComputedAwCrystalState(
			AwCrystalStateContext context,
			bool isValid,
			bool isChecked,
			CrystalResult result,
			ScanResult2D scanResult2D,
			ErrorFunction errorFunction
			)
			: base(context)
		{
			// Each setter compares against the field default, so false or null arguments raise no
			// notification during construction; only non-default values do.
			this.IsValid = isValid;
			this.IsChecked = isChecked;
			this.Result = result;
			this.ScanResult2D = scanResult2D;
			this.ErrorFunction = errorFunction;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public class SuccessAwCrystalState : ComputedAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public SuccessAwCrystalState(
			AwCrystalStateContext context,
			CrystalResult result,
			ScanResult2D scanResult2D,
			ErrorFunction errorFunction
			)
			: base(context, true, true, result, scanResult2D, errorFunction)
		{
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public class BadResultAwCrystalState : ComputedAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public BadResultAwCrystalState(
			AwCrystalStateContext context,
			CrystalResult result,
			ScanResult2D scanResult2D,
			ErrorFunction errorFunction
			)
			: base(context, false, false, result, scanResult2D, errorFunction)
		{
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public abstract class AlreadyComputedAwCrystalState : ComputedAwCrystalState
	{
		/// <summary>
		/// Element numbers stored with an earlier result.
		/// </summary>
		private int[] _elements;
		private DateTime _date;
		private DateTime _spectrumDate;
		/// <summary>
		/// Supplied by the caller and not derived from the two dates here.
		/// </summary>
		private bool _isValidDate;

		/// <summary>
		/// 
		/// </summary>
		public int[] Elements
		{
			get { return _elements; }
			set
			{
				// Arrays compare by reference, so assigning a new array with equal contents still
				// notifies, while editing the current array in place raises nothing.
				if (_elements != value)
				{
					_elements = value;
					OnPropertyChanged("Elements");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public DateTime Date
		{
			get { return _date; }
			set
			{
				if (_date != value)
				{
                    _date = value;
					OnPropertyChanged("Date");
                    // DateInterval is computed from both dates, so bindings to it are refreshed
                    // whenever either date changes.
                    OnPropertyChanged("DateInterval");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public DateTime SpectrumDate
		{
			get { return _spectrumDate; }
			set
			{
				if (_spectrumDate != value)
				{
                    _spectrumDate = value;
					OnPropertyChanged("SpectrumDate");
                    // Same refresh of DateInterval as in the Date setter.
                    OnPropertyChanged("DateInterval");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public TimeSpan DateInterval
		{
			get
			{
                // If SpectrumDate is later than Date, the span is negative.
                TimeSpan span = _date - _spectrumDate;
                // Rebuilding from whole components drops fractions of a second, for example 2 days
                // 03:04:05.700 becomes 2.03:04:05.
                return new TimeSpan(span.Days, span.Hours, span.Minutes, span.Seconds);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsValidDate
		{
			get { return _isValidDate; }
			set
			{
				if (_isValidDate != value)
				{
                    _isValidDate = value;
					OnPropertyChanged("IsValidDate");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public AlreadyComputedAwCrystalState(
			AwCrystalStateContext context,
			bool isValid,
			bool isChecked,
			CrystalResult result,
			int[] elements,
			DateTime date,
			DateTime spectrumDate,
			bool isValidDate
			)
			: base(context, isValid, isChecked, result, null, null)
		{
			// Date is assigned before SpectrumDate; each assignment raises DateInterval, so the
			// interval may be reported twice during construction.
			this.Elements = elements;
			this.Date = date;
			this.SpectrumDate = spectrumDate;
			this.IsValidDate = isValidDate;
		}
	}

	/// <summary>
	/// 
	/// </summary>
	public class AlreadySuccessAwCrystalState : AlreadyComputedAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public AlreadySuccessAwCrystalState(
            AwCrystalStateContext context,
            bool isChecked,
            CrystalResult result,
            int[] elements,
			DateTime date,
			DateTime spectrumDate,
			bool isValidDate
			)
			: base(context, true, isChecked, result, elements, date, spectrumDate, isValidDate)
		{
		}
    }

    /// <summary>
    /// 
    /// </summary>
    public class AlreadyBadResultAwCrystalState : AlreadyComputedAwCrystalState
    {
        /// <summary>
        /// 
        /// </summary>
        public AlreadyBadResultAwCrystalState(
            AwCrystalStateContext context,
            bool isChecked,
            CrystalResult result,
            int[] elements,
            DateTime date,
            DateTime spectrumDate,
            bool isValidDate
            )
            : base(context, false, isChecked, result, elements, date, spectrumDate, isValidDate)
        {
        }
    }

	/// <summary>
	/// 
	/// </summary>
	public abstract class InvalidAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public InvalidAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public class FewPeaksAwCrystalState : InvalidAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public FewPeaksAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public abstract class UnsuccessAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public UnsuccessAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public class CorrelationPeakIsNotFoundAwCrystalState : UnsuccessAwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public CorrelationPeakIsNotFoundAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}

	/// <summary>
	/// 
	/// </summary>
	public class CanceledAwCrystalState : AwCrystalState
	{
		/// <summary>
		/// 
		/// </summary>
		public CanceledAwCrystalState(AwCrystalStateContext context) : base(context) { }
	}
}
