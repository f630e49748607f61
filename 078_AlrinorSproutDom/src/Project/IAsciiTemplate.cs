namespace Alrinor.Sprout.Dom.Project
{
    using System;
    using System.CodeDom.Compiler;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Math.Units;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(AsciiTemplateMetadata))]
    public interface IAsciiTemplate : IMetadataProvider, IEquatable<IAsciiTemplate>
    {
        string Name { get; set; }
        GeodeticDatumKind GeodeticDatumKind { get; set; }
        CoordinateSystemKind CoordinateSystemKind { get; set; }
        HeightKind HeightKind { get; set; }
        LinearUnit LinearUnit { get; set; }
        AngularUnit LatLongUnit { get; set; }
        DMSKind DmsKind { get; set; }
        string AttributeInnerSeparator { get; set; }
        string AttributeSeparator { get; set; }
        string Delimiter { get; set; }
    }
}
