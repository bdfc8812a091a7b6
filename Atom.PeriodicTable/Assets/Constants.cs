using System.Diagnostics.CodeAnalysis;

namespace Atom.PeriodicTable.Assets
{
    /// <summary>
    /// Assets internal constants.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// Resource name for the current element.
        /// </summary>
        public const string Resources_Elements_FormatString = @"Atom.PeriodicTable:Elements:{0}";
    }
}
