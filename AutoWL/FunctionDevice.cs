namespace AutoWL
{
  using System;

  /// <summary>
  /// Represents additional capability of the <see cref="Device"/> that function, which
  /// transforms from the first to second order locations, can be declared. More specific however - can be initialized.
  /// </summary>
  [Serializable]
  public sealed class FunctionDevice : Device, ICloneable
  {
    Function _function;

    public Function Function
    {
      get { return _function; }
      set
      {
        if (_function != value)
        {
          _function = value;
          OnPropertyChanged("Function");
        }
      }
    }


    object ICloneable.Clone()
    {
      FunctionDevice result = new FunctionDevice();
      base.CopyInfoTo(result);
      base.CopyGroupsTo(result);
      result.Function = this.Function;

      return result;
    }
  }
}
