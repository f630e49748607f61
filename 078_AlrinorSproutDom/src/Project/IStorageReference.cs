namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(StorageReferenceMetadata))]
    public interface IStorageReference : IMetadataProvider, IEquatable<IStorageReference>
    {
        string ConnectionString { get; set; }
    }
}
