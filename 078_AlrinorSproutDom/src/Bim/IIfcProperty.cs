/*
 * Declares the IFC property contract as an interface that adds no members to its bases.
 */
namespace Alrinor.Sprout.Dom.Bim
{
    using System;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// MetadataType names IfcPropertyMetadata as this interface's metadata class. All members come
    /// from IIfcRoot and the other bases.
    /// </summary>
    [MetadataType(typeof(IfcPropertyMetadata))]
    public interface IIfcProperty : IIfcRoot, IMetadataProvider, IEquatable<IIfcProperty>
    {
    }
}
