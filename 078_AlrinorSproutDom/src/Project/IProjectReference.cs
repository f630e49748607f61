namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ProjectReferenceMetadata))]
    public interface IProjectReference : IMetadataProvider, IEquatable<IProjectReference>
    {
        IProjectMetadata ProjectMetadata { get; set; }
        IStorageReference Storage { get; set; }
        string Location { get; set; }
    }
}
