using BrideBex.Common.Allplan.Styling;
using PropertyChanged;
using System.ComponentModel;

namespace GalmeDex.Produktkatalog.Model
{
  /// <summary>
  /// Styles (color) for creating and repainting hatches.
  /// </summary>
  [AddINotifyPropertyChangedInterface]
  public class StylesModel : INotifyPropertyChanged
  {
    /// <summary>
    /// Starts with a default Style, so CommonStyle is non-null until a caller assigns null.
    /// </summary>
    private Style commonStyle = new Style();

    #region Public events

    /// <summary>
    /// Event handler for property changed event.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    #endregion ////PropertyChanged eventhandler

    #region Public properties

    /// <summary>
    /// Gets or sets active (result) style.
    /// </summary>
    public Style CommonStyle
    {
      get
      {
        return this.commonStyle;
      }

      set
      {
        // object.Equals accepts null on either side and otherwise uses Style's own equality, so an
        // equal style is not reassigned.
        if (!object.Equals(this.commonStyle, value))
        {
          this.commonStyle = value;
        }
      }
    }
    #endregion ////public properties
  }
}
