using System.Globalization;
using System.IO;
using RshKernel.Mesh;
using static NativeMethods;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  partial class Dumper
  {
    /// <summary>
    /// Writes the polyhedron to the dump folder under a running sequence number when dumping is on.
    /// </summary>
    public unsafe void Save(string name, GPolyhedron* polyhedron)
    {
      if(dump && polyhedron != null)
      {
        plc_dump_polyhedron(polyhedron, Path.Combine(path, string.Format(CultureInfo.InvariantCulture, "{0:000}-{1}.off", sequence++, name)));
      }
    }
  }
} // namespace
