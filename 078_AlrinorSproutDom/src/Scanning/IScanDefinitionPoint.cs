namespace Alrinor.Sprout.Dom.Scanning
{
    using System;
    using Alrinor.Sprout.Model;
    using System.CodeDom.Compiler;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ScanDefinitionPointMetadata))]
    public interface IScanDefinitionPoint : IMetadataProvider, IEquatable<IScanDefinitionPoint>
    {
        double HorizontalAngle { get; set; }
        double VerticalAngle { get; set; }
        double Distance { get; set; }
    }
}
