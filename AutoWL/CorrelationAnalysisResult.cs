/*
 * Holds a serializable array of correlation values together with the From, To and Delta numbers
 * passed to the constructor; Values starts zero-filled at the given length for callers to fill.
 */
namespace AutoWL
{
  using System;
  using System.Linq;
  using Privaren.ViewModels;


  [Serializable]
  public class CorrelationAnalysisResult : ViewModelBase
  {
    public double[] Values { get; private set; }


    public double From { get; private set; }


    public double To { get; private set; }


    public double Delta { get; private set; }

    public CorrelationAnalysisResult(int length, double from, double to, double delta)
    {
      this.Values = new double[length];
      this.From = from;
      this.To = to;
      this.Delta = delta;
    }


  }
}
