using System.Collections.Generic;
using BrideBex.Common.GeometryHandler;

namespace BrideBex.Common.Allplan.InsertionOptions
{
  /// <summary>
  /// Anchor points 1 to 9 of a box: group g holds 3g+1 to 3g+3 and is the height level, group 0
  /// at the bottom and group 2 at the top. The place in the group is left, middle or right, along
  /// X for the front point and along Y for the side point.
  /// </summary>
  public class InsertionOptions
  {
    private Dictionary<int, HashSet<int>> validPoints = new Dictionary<int, HashSet<int>>();

    public int FrontDropPointInt { get; set; }

    public int SideDropPointInt { get; set; }

    public void SetAllValidPoints(Dictionary<int, HashSet<int>> points)
    {
      this.validPoints = points;
    }

    /// <summary>
    /// The offset that moves the chosen anchor of the box onto the insertion point.
    /// </summary>
    public Point3D GetInsertionOffset(BoundingBox box)
    {
      double level = ((this.FrontDropPointInt - 1) / 3) / 2.0;
      double front = ((this.FrontDropPointInt - 1) % 3) / 2.0;
      double side = ((this.SideDropPointInt - 1) % 3) / 2.0;

      return new Point3D(
        -(box.Min.X + (box.Max.X - box.Min.X) * front),
        -(box.Min.Y + (box.Max.Y - box.Min.Y) * side),
        -(box.Min.Z + (box.Max.Z - box.Min.Z) * level));
    }
  }
}
