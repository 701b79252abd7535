using Newtonsoft.Json;

namespace BrideBex.Common.GeometryHandler
{
  /// <summary>
  /// A point or a vector in model space.
  /// </summary>
  public class Point3D
  {
    [JsonConstructor]
    public Point3D(double x, double y, double z)
    {
      this.X = x;
      this.Y = y;
      this.Z = z;
    }

    public Point3D(Point3D other)
      : this(other.X, other.Y, other.Z)
    {
    }

    public double X { get; set; }

    public double Y { get; set; }

    public double Z { get; set; }
  }

  /// <summary>
  /// Axis-aligned box given by its lowest and highest corners.
  /// </summary>
  public class BoundingBox
  {
    public Point3D Min { get; set; }

    public Point3D Max { get; set; }
  }
}
