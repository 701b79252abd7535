using System.Collections.Generic;
using GalmeDex.Produktkatalog.Client.Models;

namespace GalmeDex.Produktkatalog.Data
{
    /// <summary>
    /// Zwischenspeicher für Knoten.
    /// </summary>
    public class MemoryCache
    {
        /// <summary>
        /// Keys are node IDs exactly as passed to GetNode, so an empty string is also a valid key.
        /// </summary>
        private readonly IDictionary<string, FolderNode> _cache = new Dictionary<string, FolderNode>();

        /// <summary>
        /// Pruefen ob ein Key schon gecached ist.
        /// </summary>
        /// <param name="key">Der key.</param>
        /// <returns>true, wenn key vorhanden, false ansonsten.</returns>
        public bool IsCached(string key)
        {
            return _cache.ContainsKey(key);
        }

        public FolderNode GetEntry(string key)
        {
            // Throws KeyNotFoundException if the key is missing, so call IsCached first.
            return _cache[key];
        }

        public void Store(string key, FolderNode model)
        {
            // Throws when the key already exists, so entries cannot be overwritten.
            _cache.Add(key, model);
        }


    }
}
