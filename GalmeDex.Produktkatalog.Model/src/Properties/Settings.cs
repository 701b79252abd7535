/*
 * Settings class with an empty constructor and two private handlers for setting-changing and
 * settings-saving events whose bodies do nothing.
 */
using System.Configuration;
using System.ComponentModel;

namespace GalmeDex.Produktkatalog.Model.Properties
{
  public sealed class Settings
  {
    public Settings()
    {
    }

    private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
    {
    }

    private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
  }
}
