namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(InventoryDefinitionMetadata))]
    public interface IInventoryDefinition : IMetadataProvider, IEquatable<IInventoryDefinition>
    {
        string Name { get; set; }
        bool IsPublic { get; set; }
        string Namespace { get; set; }
        IStorageReference Storage { get; set; }
    }
}
