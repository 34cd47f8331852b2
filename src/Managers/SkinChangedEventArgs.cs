using System;
using System.Diagnostics.CodeAnalysis;
using Agilent.Ccl.Wsl.UI.Resources.Skins;

namespace Agilent.Ccl.Wsl.UI.Managers
{
  /// <summary>
  /// Event data for a change of skin.
  /// </summary>
  public class SkinChangedEventArgs : EventArgs
  {
    /// <summary>
    /// the new skin
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public Skin NewSkin { get; set; }

    /// <summary>
    /// The previous skin
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    public Skin PreviousSkin { get; set; }

    /// <summary>
    /// The category of skins that should be changed.
    /// </summary>
    public SkinCategories Category { get; set; }
  }
}
