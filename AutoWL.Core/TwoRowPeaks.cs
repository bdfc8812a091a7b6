/*
 * Peaks subtype holding two Function references, First and Second, whose setters raise a change
 * notification through RaisePropertyChanged only when the assigned reference differs from the
 * stored one.
 */
namespace AutoWL
{
    /// <summary>
    /// Двухрядные пики.
    /// </summary>
    public class TwoRowPeaks : Peaks
    {
        private Function _first;
        private Function _second;

        /// <summary>
        /// Первая функция.
        /// </summary>
        public Function First
        {
            get
            {
                return _first;
            }
            set
            {
                // Compares references, so reassigning the same instance raises nothing, while an
                // equal but distinct instance does raise.
                if (!object.ReferenceEquals(_first, value))
                {
                    _first = value;
                    RaisePropertyChanged("First");
                }
            }
        }

        /// <summary>
        /// Вторая функция.
        /// </summary>
        public Function Second
        {
            get
            {
                return _second;
            }
            set
            {
                if (!object.ReferenceEquals(_second, value))
                {
                    _second = value;
                    RaisePropertyChanged("Second");
                }
            }
        }

        public TwoRowPeaks(Function first, Function second)
        {
            // Going through the setters means construction itself raises a notification for each
            // non-null argument.
            First = first;
            Second = second;
        }
    }
}
