/*
 * Plain holder for two version strings that UserDataModel sets and serializes to JSON, with no
 * validation or change notification.
 */
namespace GalmeDex.Produktkatalog.Model
{
  public class EnvironmentData
  {
    private string allplanVersion;
    private string pluginVersion;

    public string AllplanVersion
    {
      get
      {
        return allplanVersion;
      }
      set
      {
        allplanVersion = value;
      }
    }

    public string PluginVersion
    {
      get
      {
        return pluginVersion;
      }
      set
      {
        pluginVersion = value;
      }
    }
  }
}
