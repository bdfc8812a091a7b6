/*
 * Wraps one ElementModel for binding. Every element property here reads straight through to the
 * model, and only the checked state is stored in this object. The constructor derives a
 * display-name resource key from the element symbol. ElementsViewBase later matches these objects
 * to element controls by comparing the control's Tag with Symbol.
 */
using Atom.PeriodicTable.Assets;
using Atom.PeriodicTable.Models;
using Privaren.Windows;

namespace Atom.PeriodicTable.ViewModels
{
	public class ElementViewModel : LocalizationNamedViewModelBase
	{
		/// <summary>
		/// This is set only in the constructor, so every getter reads the same model. Passing a
		/// null model throws NullReferenceException at the Symbol read in the constructor.
		/// </summary>
		private ElementModel _elementModel;
		private bool _isChecked;

		public ElementViewModel(ElementModel elementModel)
		{
			_elementModel = elementModel;

			// string.Format puts the symbol in place of index 0 in the format string from
			// Constants, so each element, for example "Fe", gets its own resource key for its
			// localized name.
			DisplayNameKey = string.Format(Constants.Resources_Elements_FormatString, elementModel.Symbol);
		}

		public bool IsChecked
		{
			get { return _isChecked; }
			set
			{
				// The equality check stops a repeated set of the same value from raising
				// PropertyChanged, so listeners see only real changes.
				if (_isChecked != value)
				{
					_isChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

		/// <summary>
		/// These values are read from the model on every access, and no change notification is
		/// raised for them, so a change made inside the model does not reach existing bindings.
		/// </summary>
		public string Symbol { get { return _elementModel.Symbol; } }
		/// <summary>
		/// AtomicNumber is the only numeric property. The window saves and restores the checked
		/// state by atomic number through the table view model.
		/// </summary>
		public int AtomicNumber { get { return _elementModel.AtomicNumber; } }
		/// <summary>
		/// The physical data are strings that are passed on as stored, with no parsing or unit
		/// conversion here.
		/// </summary>
		public string AtomicWeight { get { return _elementModel.AtomicWeight; } }
		public string ElectronConfiguration { get { return _elementModel.ElectronConfiguration; } }
		public string ElectronsPerShell { get { return _elementModel.ElectronsPerShell; } }
		public string Appearance { get { return _elementModel.Appearance; } }
		public string ElementCategory { get { return _elementModel.ElementCategory; } }
		public string Phase { get { return _elementModel.Phase; } }
		public string Density { get { return _elementModel.Density; } }
		public string MeltingPoint { get { return _elementModel.MeltingPoint; } }
		public string BoilingPoint { get { return _elementModel.BoilingPoint; } }
		public string TriplePoint { get { return _elementModel.TriplePoint; } }
		public string CriticalPoint { get { return _elementModel.CriticalPoint; } }
		public string HeatOfFusion { get { return _elementModel.HeatOfFusion; } }
		public string HeatOfVaporization { get { return _elementModel.HeatOfVaporization; } }
		public string SpecificHeatCapacity { get { return _elementModel.SpecificHeatCapacity; } }
		public string OxidationStates { get { return _elementModel.OxidationStates; } }
		public string Electronegativity { get { return _elementModel.Electronegativity; } }
		public string FirstIonizationEnergy { get { return _elementModel.FirstIonizationEnergy; } }
		public string SecondIonizationEnergy { get { return _elementModel.SecondIonizationEnergy; } }
		public string ThirdIonizationEnergy { get { return _elementModel.ThirdIonizationEnergy; } }
		public string CovalentRadius { get { return _elementModel.CovalentRadius; } }
		public string VanDerWaalsRadius { get { return _elementModel.VanDerWaalsRadius; } }
		public string AtomicRadius { get { return _elementModel.AtomicRadius; } }
		public string VanDerWaalsVolume { get { return _elementModel.VanDerWaalsVolume; } }
		public string CrystalStructure { get { return _elementModel.CrystalStructure; } }
		public string MagneticOrdering { get { return _elementModel.MagneticOrdering; } }
		public string ThermalConductivity { get { return _elementModel.ThermalConductivity; } }
		public string ThermalExpansion { get { return _elementModel.ThermalExpansion; } }
		public string SpeedOfSound { get { return _elementModel.SpeedOfSound; } }
		public string CASRegistryNumber { get { return _elementModel.CASRegistryNumber; } }
	}
}
