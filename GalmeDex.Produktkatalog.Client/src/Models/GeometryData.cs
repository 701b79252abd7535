/*
 * Declares GeometryData, a model class with no members.
 */
using System.Net.NetworkInformation;

namespace GalmeDex.Produktkatalog.Client.Models
{
    public class GeometryData
    {
        
    }
}
