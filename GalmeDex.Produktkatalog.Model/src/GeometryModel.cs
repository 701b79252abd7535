using System.Collections.Generic;
using BrideBex.Common.GeometryHandler;

namespace GalmeDex.Produktkatalog.Geometry
{
  /// <summary>
  /// Insertion block of a product's JSON settings file.
  /// </summary>
  public class InsertionSettings
  {
    /// <summary>
    /// Valid point numbers, one list for each of the three groups.
    /// </summary>
    public List<List<int>> AvaliblePoints { get; set; }

    /// <summary>
    /// Index 0 is the side point's place in its group, index 1 the front point's number.
    /// </summary>
    public List<int> Default { get; set; }

    public BoundingBox BoundingBox { get; set; }
  }

  public class GeometrySettings
  {
    public InsertionSettings Insertion { get; set; }
  }

  public class GeometryModel
  {
    public GeometrySettings GeometrySettings { get; set; }
  }
}
