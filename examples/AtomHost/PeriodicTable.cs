using System;
using System.Collections.Generic;
using System.Linq;
using Atom.PeriodicTable.ViewModels;
using Atom.PeriodicTable.Views;
using Privaren.Windows;

namespace AtomHost
{
    /// <summary>
    /// `periodictable [NUMBERS]`: the element dialog as the host shows it: checks the atomic numbers
    /// given (space or comma separated), shows PeriodicTableWindow and prints, once it is closed,
    /// how it was closed and the atomic numbers checked then.
    /// </summary>
    internal static class PeriodicTableExample
    {
        public static int Run(string[] args)
        {
            var numbers = new List<int>();
            for (int i = 1; i < args.Length; i++)
            {
                foreach (string part in args[i].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int number;
                    if (!int.TryParse(part, out number))
                    {
                        Console.Error.WriteLine("not an atomic number: " + part);
                        return 2;
                    }
                    numbers.Add(number);
                }
            }

            List<int> checkedNumbers;
            bool? result = PeriodicTableDialog.Show(numbers, out checkedNumbers);

            Console.WriteLine(result == true ? "OK" : "Cancel");
            Console.WriteLine(string.Join(" ", checkedNumbers));
            return 0;
        }
    }

    /// <summary>
    /// The WPF part, in a class of its own so that only this command needs WPF.
    /// </summary>
    internal static class PeriodicTableDialog
    {
        public static bool? Show(List<int> numbers, out List<int> checkedNumbers)
        {
            Appl appl = Appl.Instance;
            PeriodicTableWindow window = PeriodicTableWindow.Instance;
            var viewModel = (PeriodicTableViewModel)window.DataContext;
            viewModel.SetCheckedAtomicNumbers(numbers);

            bool? result = window.ShowDialog();

            checkedNumbers = viewModel.GetCheckedAtomicNumbers().ToList();
            return result;
        }
    }
}
