/*
 * One selectable entry in a folder, bound from lowercase and snake_case JSON keys; GetEntry sorts
 * these by Display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GalmeDex.Produktkatalog.Client.Models
{
    public class Option
    {
        [JsonPropertyName("display")]
        public string Display { get; set; }
        [JsonPropertyName("id")]
        public object Id { get; set; }
        [JsonPropertyName("is_file")]
        public bool IsFile { get; set; }
    }
}
