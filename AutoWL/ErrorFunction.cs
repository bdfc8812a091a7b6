/*
 * Pairs the left- and right-offset match counts, requiring equal lengths, which are copied into
 * Length.
 */
using System;

namespace AutoWL
{
	public class ErrorFunction
	{
		public Peaks Left;
		public Peaks Right;
		public Int32 Length;

		public ErrorFunction(Peaks left, Peaks right)
		{
			if (left.Length != right.Length)
			{
				throw new ArgumentException("Sizes of \"left\" and \"right\" arrays should match.");
			}

			this.Length = left.Length;
			this.Left = left;
			this.Right = right;
		}
	}
}
