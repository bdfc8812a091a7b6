/*
 * Presents the periodic table to the UI as one shared view model. CreateDefault loads element
 * models through ElementModelLoader.LoadElements2, and SetElements wraps each one in an
 * ElementViewModel. The remaining methods find elements and read or set their IsChecked flags by
 * atomic number. Instance builds that default object on first access and returns the same object
 * after that. Each constructor call registers the CheckElementCommand binding, which can always
 * execute and whose handler only checks that its parameter is an ElementViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Privaren.ViewModels;

using Atom.PeriodicTable.Models;

namespace Atom.PeriodicTable.ViewModels
{
    public class PeriodicTableViewModel : ViewModelBase
    {
#region Singleton        
        private static PeriodicTableViewModel s_instance;
        public static PeriodicTableViewModel Instance
        {
            get
            {
                // The object is created on the first read. Later reads return the same object, so
                // every caller of Instance shares its elements and check state.
                if (s_instance == null)
                {
                    s_instance = CreateDefault();
                }
                return s_instance;
            }
        }
#endregion        

#region Command        
        public static RoutedUICommand CheckElementCommand = new RoutedUICommand("CheckElementCommand", "CheckElementCommand", typeof(PeriodicTableViewModel));
        public CommandBindingCollection CommandBindings { get; } = new CommandBindingCollection();
        private void CheckElementExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var evm = e.Parameter as ElementViewModel;
            if (evm == null)
            {
                // A parameter that is null or of another type ends the command with this
                // exception. A valid parameter is only marked handled, and nothing else changes.
                throw new ArgumentOutOfRangeException("e.Parameter");
            }
            e.Handled = true;
        }
        private void CheckElementCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
        private void InitializeCommandBindings()
        {
            var binding = new CommandBinding(CheckElementCommand, new ExecutedRoutedEventHandler(this.CheckElementExecuted), new CanExecuteRoutedEventHandler(this.CheckElementCanExecute));
            // The same binding goes both to the class-level registry for this type and to this
            // instance's CommandBindings collection.
            CommandManager.RegisterClassCommandBinding(typeof(PeriodicTableViewModel), binding);
            CommandBindings.Add(binding);
        }
#endregion

#region Constructor
        public ElementViewModelCollection ElementViewModelCollection
        {
            get
            {
                return _elementViewModelCollection;
            }
        }
        private ElementViewModelCollection _elementViewModelCollection;
        public PeriodicTableViewModel()
        {
            InitializeCommandBindings();
            _elementViewModelCollection = new ElementViewModelCollection();
        }
        public void SetElements(IEnumerable<ElementModel> elements)
        {
            // Any previous elements are replaced, and a null sequence leaves the collection empty.
            // Input order is kept, and duplicate models are not filtered out.
            _elementViewModelCollection.Clear();
            if (elements != null)
            {
                foreach (ElementModel item in elements)
                {
                    _elementViewModelCollection.Add(new ElementViewModel(item));
                }
            }
        }
        public void ClearChecking()
        {
            foreach (ElementViewModel item in _elementViewModelCollection)
            {
                item.IsChecked = false;
            }
        }

        public ElementViewModelCollection GetCheckedElementViewModels()
        {
            // Example: if elements 8, 1 and 26 are checked, the result holds 1, 8 and 26 in that
            // order.
            var result = from item in _elementViewModelCollection
                         where item.IsChecked
                         orderby item.AtomicNumber
                         select item;

            return new ElementViewModelCollection(result);
        }
        public ElementViewModel GetElementViewModel(int atomicNumber)
        {
            var result =
                from item in _elementViewModelCollection
                where item.AtomicNumber == atomicNumber
                select item;

            // Returns null when no element has that number. If several elements share it, the
            // first one in collection order is returned.
            return result.FirstOrDefault();
        }
        public ElementViewModelCollection GetElementViewModels(IEnumerable<int> atomicNumbers)
        {
            var result = new List<ElementViewModel>();
            if (atomicNumbers != null)
            {
                ElementViewModel evm;
                // Each requested number is found by a linear scan. Numbers that are not found are
                // skipped, and a number repeated in the input adds the same view model again.
                foreach (var curAtomicNumber in atomicNumbers)
                {
                    evm = (from item in _elementViewModelCollection
                           where item.AtomicNumber == curAtomicNumber
                           select item).FirstOrDefault();
                    if (evm != null)
                    {
                        result.Add(evm);
                    }
                }
            }
            // The result is sorted by atomic number whatever the input order. For example, input
            // 26, 1, 26 gives 1, 26, 26.
            return new ElementViewModelCollection((from item in result
                                                   orderby item.AtomicNumber
                                                   select item));
        }
        public IEnumerable<int> GetCheckedAtomicNumbers()
        {
            // This query is deferred, so it is evaluated each time it is enumerated. It reflects
            // the IsChecked flags at that moment, not at the time of this call.
            var result = from item in _elementViewModelCollection
                         where item.IsChecked
                         orderby item.AtomicNumber
                         select item.AtomicNumber;

            return result;
        }
        public void SetCheckedAtomicNumbers(IEnumerable<int> atomicNumbers)
        {
            // A null argument clears every check. An empty sequence has the same effect through
            // the loop below.
            if (atomicNumbers == null)
            {
                ClearChecking();       
                return;
            }
            foreach (ElementViewModel item in _elementViewModelCollection)
            {
                // Numbers that match no element are ignored. For example, input 1 and 8 checks
                // elements 1 and 8 and unchecks all others.
                if (atomicNumbers.Contains(item.AtomicNumber))
                {
                    item.IsChecked = true;
                }
                else
                {
                    item.IsChecked = false;
                }
            }
        }
        public static PeriodicTableViewModel CreateDefault()
        {
            var result = new PeriodicTableViewModel();
            // Instance uses this method for its one shared object, while each direct call builds a
            // separate, independent view model.
            result.SetElements(ElementModelLoader.LoadElements2());
            return result;
        }
#endregion
    }
}
