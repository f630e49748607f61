using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Gnss;

namespace Alrinor.Sprout.Dom.Imaging
{
  [Serializable]
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  public sealed class CameraPoseMetadata : MetadataObject
  {
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
    public override IDictionary<string, IPropertyMetadata> Properties
    {
      get { return properties.Value; }
    }

    private static EqualsBuilder<ICameraPose> EqualsBuilder;

    static CameraPoseMetadata()
    {
      EqualsBuilder = new EqualsBuilder<ICameraPose>()
        .Include(a => a.Attitude)
        .Include(a => a.OmegaPhiKappa)
        .Include(a => a.StandardDeviationOmegaPhiKappa)
        .Include(a => a.SPCCenteroid)
        .Include(a => a.RMSReprojectionError)
        .Include(a => a.TiePointCount)
        .Include(a => a.GNSSInstrumentSetup)
        .Include(a => a.LeverArm)
        .Compile();
    }

    public override Type DomType
    {
      get { return typeof(CameraPose); }
    }

    public override Type InterfaceType
    {
      get { return typeof(ICameraPose); }
    }

    public override Type BareType
    {
      get { return typeof(CameraPose); }
    }

    internal static CameraPoseMetadata Instance;

    public static bool AreEqual(ICameraPose a, ICameraPose b)
    {
      if (EqualsBuilder.AreInterfaceEqual(a, b))
        return SetupMetadata.AreEqual(a as ISetup, b as ISetup);
      return false;
    }

    public override bool AreInterfaceEqual(object a, object b)
    {
      return AreEqual(a as ICameraPose, b as ICameraPose);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
      return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(Setup)))
        {
        { "Attitude", new PropertyMetadata<ICameraPose, Matrix4D>("Attitude", (MeasureBase)null, CheckedConstraints<Matrix4D>.Empty, EnforcedConstraints<Matrix4D>.Empty, false) },
        { "AttitudeQuality", new PropertyMetadata<ICameraPose, IQuality>("AttitudeQuality", (MeasureBase)null, CheckedConstraints<IQuality>.Empty, EnforcedConstraints<IQuality>.Empty, false) },
        { "AttitudeCRS", new PropertyMetadata<ICameraPose, ICoordinateReferenceSystem>("AttitudeCRS", (MeasureBase)null, CheckedConstraints<ICoordinateReferenceSystem>.Empty, EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false) },
        { "OmegaPhiKappa", new PropertyMetadata<ICameraPose, Vector3D>("OmegaPhiKappa", (MeasureBase)null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
        { "StandardDeviationOmegaPhiKappa", new PropertyMetadata<ICameraPose, Vector3D>("StandardDeviationOmegaPhiKappa", (MeasureBase)null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
        { "SPCCenteroid", new PropertyMetadata<ICameraPose, Vector3D>("SPCCenteroid", (MeasureBase)null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) },
        { "RMSReprojectionError", new PropertyMetadata<ICameraPose, double>("RMSReprojectionError", (MeasureBase)null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
        { "TiePointCount", new PropertyMetadata<ICameraPose, int>("TiePointCount", (MeasureBase)null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, false) },
        { "Center", new PropertyMetadata<ICameraPose, IPosition>("Center", (MeasureBase)null, CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false) },
        { "GNSSInstrumentSetup", new PropertyMetadata<ICameraPose, IGNSSInstrumentSetup>("GNSSInstrumentSetup", (MeasureBase)null, CheckedConstraints<IGNSSInstrumentSetup>.Empty, EnforcedConstraints<IGNSSInstrumentSetup>.Empty, false) },
        { "LeverArm", new PropertyMetadata<ICameraPose, Vector3D>("LeverArm", (MeasureBase)null, CheckedConstraints<Vector3D>.Empty, EnforcedConstraints<Vector3D>.Empty, false) }
        };
    }
  }
}
