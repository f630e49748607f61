using Alrinor.Sprout.Model;

using System;
using System.CodeDom.Compiler;
namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Used for storing the result of a surface generation.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(UnconstrainedMeshMetadata))]
    public interface IUnconstrainedMesh : Identifyable, IMetadataProvider, IEquatable<IUnconstrainedMesh>
    {
        /// <summary>
        /// Meshes
        /// </summary>
        /// <value>The shape.</value>
        Alrinor.Sprout.Geometry.Contracts.IShape Shape { get; set; }

    } // IUnconstrainedMesh
} // Alrinor.Sprout.Dom.Features
