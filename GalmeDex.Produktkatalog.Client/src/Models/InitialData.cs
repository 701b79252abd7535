/*
 * Start data for a project, read by GetInitialData; Title and IsEnabled bind to the JSON names
 * "name" and "is_enabled", the rest by property name.
 */
using System.Text.Json.Serialization;

namespace GalmeDex.Produktkatalog.Client.Models
{
    public class InitialData
    {
        public string Background { get; set; } = string.Empty;
        public string Logo { get; set; }
        [JsonPropertyName("name")]
        public string Title { get; set; }
        [JsonPropertyName("is_enabled")]
        public bool IsEnabled { get; set; } = false;

        public FolderNode Node { get; set; } = null;
    }
}
