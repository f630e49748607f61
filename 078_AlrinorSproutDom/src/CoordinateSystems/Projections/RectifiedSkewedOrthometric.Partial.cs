using Alrinor.Sprout.Math;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    public sealed partial class RectifiedSkewedOrthometric
    {
    }
}
