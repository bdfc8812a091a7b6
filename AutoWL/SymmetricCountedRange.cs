/*
 * Describes an evenly sampled interval by center, half-width and point count, derives its bounds
 * and step when built or moved, and returns sample values by index.
 */
using System;
namespace AutoWL
{
    public class SymmetricCountedRange
    {
        public int Count { get; private set; }
        public double Step { get; private set; }
        public double Center { get; private set; }
        public double HalfWidth { get; private set; }
        public double Width { get; private set; }
        public double From { get; private set; }
        public double To { get; private set; }

        public SymmetricCountedRange(double center, double halfWidth, int count)
        {
            Init(center, halfWidth, count);
        }

        private void Init(double center, double halfWidth, int count)
        {
            this.Count = count;
            this.Step = CoreUtility.ComputeStep(2.0 * halfWidth, count);

            this.Center = center;
            this.HalfWidth = halfWidth;
            this.Width = 2.0 * halfWidth;

            this.From = center - halfWidth;
            this.To = center + halfWidth;
        }

        public double this[int index]
        {
            get
            {
                if (0 > index || index > Count - 1)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // Points start at From, so index 0 returns From and each later index adds one
                // Step; with center 0, half-width 500 and count 11, index 0 is -500.
                return From + index * Step;
            }
        }

        public void Move(double toCenter)
        {
            // Changes this instance in place and keeps its width and count; Copy gives an
            // independent instance to shift instead.
            Init(toCenter, HalfWidth, Count);
        }

        public SymmetricCountedRange Copy()
        {
            return new SymmetricCountedRange(Center, HalfWidth, Count);
        }
    }
}
