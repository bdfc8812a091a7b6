/*
 * Modal element picker with a shared instance that is created on first use. ShowDialog snapshots
 * the checked atomic numbers. OK makes the current checked set the new snapshot, while Cancel, or
 * closing without a button, restores the snapshot. The hiding and hidden handlers turn the button
 * choice into ShowDialog's return value and reset it for the next showing. The view-mode combo box
 * chooses which layout view fills the content control.
 */
using System.Windows;
using System.Windows.Controls;
using Privaren.Attached;
using Privaren.Windows;
using Atom.PeriodicTable.ViewModels;
using System.Collections.Generic;

namespace Atom.PeriodicTable.Views
{
	public partial class PeriodicTableWindow : AutoFittedWindow
	{
		/// <summary>
		/// Created by the Instance getter with a default view model on first read, and reused after
		/// that.
		/// </summary>
		static private PeriodicTableWindow s_instance;

		static public PeriodicTableWindow Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = CreateDefault();
				}
				return s_instance;
			}
		}

		private bool? _dialogResult;
		private bool? _lastDialogResult;
		private IEnumerable<int> _checkedAtomicNumbersBackup;

		private PeriodicTableViewModel ViewModel { get { return DataContext as PeriodicTableViewModel; } }

		public PeriodicTableWindow()
			: base()
		{
			InitializeComponent();

			// Index 0 is the case the selection handler maps to the standard layout.
			ViewModeComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// The new keyword hides the base method, so a call through a Window-typed reference skips
		/// the snapshot and returns the base result.
		/// </summary>
		public new bool? ShowDialog()
		{
			PeriodicTableViewModel viewModel = ViewModel;

			if (viewModel == null)
			{
				throw new System.InvalidOperationException();
			}

			// The List copy fixes the set at this moment, even if the returned sequence would be
			// evaluated lazily.
			_checkedAtomicNumbersBackup = new List<int>(viewModel.GetCheckedAtomicNumbers());

			base.ShowDialog();
			// The return value comes from the Hidden handler, not from the base call.
			return _lastDialogResult;
		}

		private void ViewModeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Example: index 2 gives the Mayan view; any other value, such as -1 after the
			// selection is cleared, throws.
			switch (ViewModeComboBox.SelectedIndex)
			{
				case 0:
					// Each switch builds a fresh view. It inherits the window's DataContext, and
					// that change makes ElementsViewBase bind its element controls.
					ElementsContentControl.Content = new ElementsStandardView();
					break;
				case 1:
					ElementsContentControl.Content = new ElementsOldView();
					break;
				case 2:
					ElementsContentControl.Content = new ElementsMayanView();
					break;
				default:
					throw new System.NotSupportedException();
			}
		}

		private void SaveChecking()
		{
			PeriodicTableViewModel viewModel = DataContext as PeriodicTableViewModel;

			if (viewModel != null)
			{
				_checkedAtomicNumbersBackup = new List<int>(viewModel.GetCheckedAtomicNumbers());
			}
		}

		private void ResetChecking()
		{
			PeriodicTableViewModel viewModel = DataContext as PeriodicTableViewModel;

			if (viewModel != null)
			{
				viewModel.SetCheckedAtomicNumbers(_checkedAtomicNumbersBackup);
			}
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			// The flag is set before Close, so the Hiding handler sees a value and does not
			// restore the snapshot.
			_dialogResult = true;

			SaveChecking();

			Close();
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			_dialogResult = false;

			ResetChecking();

			Close();
		}

		private void this_Hiding(object sender, CancelRoutedEventArgs e)
		{
			// No value means the window is closing without OK or Cancel, so the checked state
			// returns to the snapshot.
			if (!_dialogResult.HasValue)
			{
				ResetChecking();
			}
		}

		private void this_Hidden(object sender, RoutedEventArgs e)
		{
			// OK gives true, Cancel gives false, and any other close leaves null, which becomes
			// false. Clearing the flag makes the next showing start undecided.
			_lastDialogResult = _dialogResult ?? false;
			_dialogResult = null;
		}

		static public PeriodicTableWindow CreateDefault()
		{
			return CreateDefault(PeriodicTableViewModel.CreateDefault());
		}

		static public PeriodicTableWindow CreateDefault(PeriodicTableViewModel viewModel)
		{
			// A null view model is replaced by a fresh default one, so the window always starts
			// with a PeriodicTableViewModel.
			PeriodicTableWindow window = new PeriodicTableWindow
			{
				DataContext = viewModel ?? PeriodicTableViewModel.CreateDefault(),
			};
			return window;
		}
	}
}
