using System;
using System.Globalization;

namespace Agilent.Ccl.Wsl.UI.Managers
{
  /// <summary>
  /// Event data for a change of culture.
  /// </summary>
  public class CultureChangedEventArgs : EventArgs
  {
    public CultureChangedEventArgs(CultureInfo oldCulture, CultureInfo newCulture)
    {
      OldCulture = oldCulture;
      NewCulture = newCulture;
    }

    /// <summary>
    /// The culture before the change.
    /// </summary>
    public CultureInfo OldCulture { get; private set; }

    /// <summary>
    /// The culture after the change.
    /// </summary>
    public CultureInfo NewCulture { get; private set; }
  }
}
