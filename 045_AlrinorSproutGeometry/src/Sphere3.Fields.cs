using System.Runtime.Serialization;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geometry
{
  public partial struct Sphere3
  {
    /// <summary>
    /// The center of the sphere.
    /// </summary>
    [DataMember]
    public Vector3D Center;

    /// <summary>
    /// The radius of the sphere.
    /// </summary>
    [DataMember]
    public double Radius;
  }
}
