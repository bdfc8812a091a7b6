/*
 * Pairs one crystal, plus an optional unfiltered copy, with the state object currently describing
 * its processing. When State is replaced, the context moves its PropertyChanged subscription from
 * the old state to the new one. Listeners on StatePropertyChanged therefore keep receiving changes
 * from whichever state is current without resubscribing. State starts null until assigned.
 */
using System;
using Privaren.ViewModels;

namespace AutoWL
{
	/// <summary>
	/// 
	/// </summary>
	public sealed class AwCrystalStateContext : ViewModelBase
	{
		private Crystal _crystal;
		private Crystal _unfilteredCrystal;
		private AwCrystalState _state;

		/// <summary>
		/// 
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler StatePropertyChanged;
		/// <summary>
		/// 
		/// </summary>
		private void OnStatePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Copying the delegate to a local avoids a race if the last handler detaches between
			// the null check and the call; the sender passed on is the state, not the context.
			var handler = StatePropertyChanged; if (handler != null) handler(sender, e);
		}

		/// <summary>
		/// 
		/// </summary>
		public Crystal Crystal
		{
            get { return _crystal; }
			set
			{
				if (_crystal != value)
				{
                    _crystal = value;
					OnPropertyChanged("Crystal");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public Crystal UnfilteredCrystal
		{
            get { return _unfilteredCrystal; }
			set
			{
				if (_unfilteredCrystal != value)
				{
                    _unfilteredCrystal = value;
					OnPropertyChanged("UnfilteredCrystal");
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		public AwCrystalState State
		{
			get { return _state; }
			set
			{
				if (_state != value)
				{
					// Detaching the old state first stops its later changes from reaching
					// StatePropertyChanged after it has been replaced.
					if (_state != null) { _state.PropertyChanged -= OnStatePropertyChanged; }
					if (value != null) { value.PropertyChanged += OnStatePropertyChanged; }
					_state = value;
					OnPropertyChanged("State");
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public AwCrystalStateContext(Crystal crystal, Crystal unfilteredCrystal)
		{
			// Only crystal is checked here; unfilteredCrystal may be null, and the Crystal setter
			// itself does not reject null later.
			if (crystal == null) { throw new ArgumentNullException("crystal"); }
			
			this.Crystal = crystal;
			this.UnfilteredCrystal = unfilteredCrystal;
		}
	}
}
