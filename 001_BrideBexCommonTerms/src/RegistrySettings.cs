using Microsoft.Win32;
using System;
using System.Linq;

namespace BrideBex.Common.Settings
{
    /// <summary>
    /// Keeps the public string properties of T as values of one key under
    /// HKEY_CURRENT_USER\Software, named by the given path parts.
    /// </summary>
    public sealed class RegistrySettings<T> : IDisposable where T : new()
    {
        private readonly RegistryKey key;

        public RegistrySettings(string[] pathParts)
        {
            key = Registry.CurrentUser.CreateSubKey(string.Join(@"\", new[] { "Software" }.Concat(pathParts)));
        }

        /// <summary>
        /// A value that is missing keeps the default of T.
        /// </summary>
        public T Load()
        {
            T settings = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                if (key.GetValue(property.Name) is string value)
                {
                    property.SetValue(settings, value);
                }
            }
            return settings;
        }

        public void Save(T settings)
        {
            foreach (var property in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)))
            {
                key.SetValue(property.Name, (string)property.GetValue(settings) ?? string.Empty);
            }
        }

        public void Dispose()
        {
            key.Dispose();
        }
    }
}
