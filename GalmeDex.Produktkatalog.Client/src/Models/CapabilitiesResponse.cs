/*
 * Shape of the capabilities reply; KonfiguratorClient turns Capabilities into a map from
 * Identifier to Enabled.
 */
using System.Collections.Generic;

namespace GalmeDex.Produktkatalog.Client.Models
{
    public class CapabilitiesResponse
    {
        public List<CapabilityModel> Capabilities { get; set; }
    }

    public class CapabilityModel
    {
        public int Id { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
    }
}
