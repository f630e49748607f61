namespace Alrinor.Sprout.Dom.Scanning
{
    using System.Xml.Serialization;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Scanning;

    /// <summary>
    /// This namespace contains the Dom types in the Scanning module.
    /// </summary>
    internal class NamespaceDoc { }
}
