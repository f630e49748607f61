namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ServerDefinitionMetadata))]
    public interface IServerDefinition : IMetadataProvider, IEquatable<IServerDefinition>
    {
        string Hostname { get; set; }
        string StorageProvider { get; set; }
    }
}
