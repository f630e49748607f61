using Alrinor.Sprout.Dom.Attributes;
using Alrinor.Sprout.Dom.Services.Geometry.Contract;
using Alrinor.Sprout.Geomatics.Contracts.Cloud.IO.Contracts;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Pcl.Contracts
{
    /// <summary>
    /// This empty class only gives the namespace a type that documentation can attach to.
    /// </summary>
    class NamespaceDoc
    {

    }
}
