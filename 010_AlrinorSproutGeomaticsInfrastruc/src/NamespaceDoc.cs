using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// NamespaceDoc
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
