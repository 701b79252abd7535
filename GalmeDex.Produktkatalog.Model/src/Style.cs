namespace BrideBex.Common.Allplan.Styling
{
  /// <summary>
  /// Style (color) for creating and repainting hatches.
  /// </summary>
  public class Style
  {
  }
}
