namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System;
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Model;

    [MetadataTypeAttribute(typeof(TransverseMercatorSRSMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial interface ITransverseMercatorSRS : IMetadataProvider, IEquatable<ITransverseMercatorSRS>
    {
        double FalseE { get; set; }
        double FalseN { get; set; }
        double Phi0 { get; set; }
        double Lambda0 { get; set; }
        double Scale { get; set; }
        double ZoneWidth { get; set; }
        IHelmert2D ShiftRotateScale { get; set; }
    }
}
