/*
 * Carries progress counts to event handlers, and a crystal subclass adds the index of the crystal
 * that the progress refers to.
 */
using System;

namespace AutoWL
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public double ProgressCompletedNormalized { get; private set; }
        public int ProressCompleted { get; private set; }
        public int ProgressLength { get; private set; }

        public ProgressChangedEventArgs(int progressCompleted, int progressLength)
        {
            this.ProressCompleted = progressCompleted;
            this.ProgressLength = progressLength;

            // Floating-point division, so 3 of 4 gives 0.75; a ProgressLength of zero yields
            // infinity or NaN rather than throwing.
            this.ProgressCompletedNormalized = 1.0 * progressCompleted / progressLength;
        }
    }

    public sealed class CrystalProgressChangedEventArgs : ProgressChangedEventArgs
    {
        public int CrystalIndex { get; private set; }

        public CrystalProgressChangedEventArgs(int crystalIndex, int progressCompleted, int progressLength)
            : base(progressCompleted, progressLength)
        {
            this.CrystalIndex = crystalIndex;
        }
    }
}
