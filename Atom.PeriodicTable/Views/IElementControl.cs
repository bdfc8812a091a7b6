/*
 * Declares the DataContext and Tag properties an element control must expose, matching the WPF
 * framework element properties of the same names.
 */
using System.Windows;
using System.Windows.Controls;
using Privaren.Windows;
using Atom.PeriodicTable.Models;
using Atom.PeriodicTable.ViewModels;
using Atom.PeriodicTable.Views;

namespace Atom.PeriodicTable.Views
{
    interface IElementControl
    {
        object DataContext { get; set; }
        object Tag { get; set; }
    }
}
