namespace BrideBex.Common.Localization
{
  /// <summary>
  /// Texts of the current language.
  /// </summary>
  public class Translation
  {
  }
}
