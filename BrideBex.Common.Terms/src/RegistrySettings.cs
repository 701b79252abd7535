using Microsoft.Win32;
using System;
using System.Linq;
using System.Reflection;

namespace BrideBex.Common.Settings
{
    /// <summary>
    /// Keeps the public string properties of T as values of one key under
    /// HKEY_CURRENT_USER\Software, named by the given path parts.
    /// </summary>
    public sealed class RegistrySettings<T> : IDisposable where T : new()
    {
        private static readonly PropertyInfo[] StringProperties = typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string)).ToArray();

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
            foreach (var property in StringProperties)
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
            foreach (var property in StringProperties)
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
