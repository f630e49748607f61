using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Features;
using Alrinor.Sprout.Dom.Infrastructure.Limits;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Extensions;
using Alrinor.Sprout.Model.Infrastructure.Features;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// NamespaceDoc
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
