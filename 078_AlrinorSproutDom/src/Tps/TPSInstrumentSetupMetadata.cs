using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Dom.Tps
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    #pragma warning disable 0612, 0618
    [Serializable]
    public sealed class TPSInstrumentSetupMetadata : MetadataObject
    {
      private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
      private static EqualsBuilder<ITPSInstrumentSetup> EqualsBuilder;

      static TPSInstrumentSetupMetadata()
      {
        EqualsBuilder = new EqualsBuilder<ITPSInstrumentSetup>()
          .Include(x => x.OrientationAzimuthSource)
          .Include(x => x.OrientationAzimuth)
          .Include(x => x.DeltaAngleRight)
          .Include(x => x.SdOrientationAzimuth)
          .Include(x => x.InstrumentHeight)
          .Include(x => x.CenteringPositionAccuracy)
          .Include(x => x.CenteringHeightAccuracy)
          .Include(x => x.InstrumentInfo)
          .Include(x => x.AppliedHorizontalDistanceScale)
          .Include(x => x.SetupApplication)
          .Include(x => x.SetsOfAnglesApplication)
          .Include(x => x.MeasureForesightApplications)
          .Include(x => x.Transform)
          .Compile();
        properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
      }

      public override IDictionary<string, IPropertyMetadata> Properties
      {
        get { return properties.Value; }
      }

      public override Type DomType
      {
        get { return typeof(TPSInstrumentSetup); }
      }

      public override Type InterfaceType
      {
        get { return typeof(ITPSInstrumentSetup); }
      }

      public override Type BareType
      {
        get { return typeof(ITPSInstrumentSetup); }
      }

      public static bool AreEqual(ITPSInstrumentSetup a, ITPSInstrumentSetup b)
      {
        if (!EqualsBuilder.AreInterfaceEqual(a, b))
          return false;
        else
          return SetupMetadata.AreEqual(a, b);
      }

      public override bool AreInterfaceEqual(object a, object b)
      {
        return AreEqual(a as ITPSInstrumentSetup, b as ITPSInstrumentSetup);
      }

      private static Dictionary<string, IPropertyMetadata> CreateProperties()
      {
        var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(ISetup)));
        properties.Add(nameof(ITPSInstrumentSetup.OrientationAzimuthSource), new PropertyMetadata<ITPSInstrumentSetup, OrientationAzimuthSource>(nameof(ITPSInstrumentSetup.OrientationAzimuthSource), null, CheckedConstraints<OrientationAzimuthSource>.Empty, EnforcedConstraints<OrientationAzimuthSource>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.OrientationAzimuth), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.OrientationAzimuth), new Angle(false), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2 * System.Math.PI, 2 * System.Math.PI)), false));
        properties.Add(nameof(ITPSInstrumentSetup.DeltaAngleRight), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.DeltaAngleRight), new Angle(false), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2 * System.Math.PI, 2 * System.Math.PI)), false));
        properties.Add(nameof(ITPSInstrumentSetup.SdOrientationAzimuth), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.SdOrientationAzimuth), new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.InstrumentHeight), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.InstrumentHeight), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.CenteringPositionAccuracy), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.CenteringPositionAccuracy), new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.CenteringHeightAccuracy), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.CenteringHeightAccuracy), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.InstrumentInfo), new PropertyMetadata<ITPSInstrumentSetup, ITPSInstrumentInfo>(nameof(ITPSInstrumentSetup.InstrumentInfo), null, CheckedConstraints<ITPSInstrumentInfo>.Empty, EnforcedConstraints<ITPSInstrumentInfo>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.AppliedHorizontalDistanceScale), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.AppliedHorizontalDistanceScale), new Scale(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SetupTechnicalPoint), new PropertyMetadata<ITPSInstrumentSetup, ITechnicalPoint>(nameof(ITPSInstrumentSetup.SetupTechnicalPoint), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SetupPosition), new PropertyMetadata<ITPSInstrumentSetup, IPosition>(nameof(ITPSInstrumentSetup.SetupPosition), null, CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SetupOrientationAzimuth), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.SetupOrientationAzimuth), new Angle(false), CheckedConstraints<double>.Empty, new EnforcedConstraints<double>(new DoubleWrapConstraint(-2 * System.Math.PI, 2 * System.Math.PI)), false));
        properties.Add(nameof(ITPSInstrumentSetup.SourceTechnicalPoint), new PropertyMetadata<ITPSInstrumentSetup, ITechnicalPoint>(nameof(ITPSInstrumentSetup.SourceTechnicalPoint), null, CheckedConstraints<ITechnicalPoint>.Empty, EnforcedConstraints<ITechnicalPoint>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SourcePosition), new PropertyMetadata<ITPSInstrumentSetup, IPosition>(nameof(ITPSInstrumentSetup.SourcePosition), null, CheckedConstraints<IPosition>.Empty, EnforcedConstraints<IPosition>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SourceOrientationAzimuth), new PropertyMetadata<ITPSInstrumentSetup, double>(nameof(ITPSInstrumentSetup.SourceOrientationAzimuth), new Angle(true), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SourceOrientationAzimuthSource), new PropertyMetadata<ITPSInstrumentSetup, OrientationAzimuthSource>(nameof(ITPSInstrumentSetup.SourceOrientationAzimuthSource), null, CheckedConstraints<OrientationAzimuthSource>.Empty, EnforcedConstraints<OrientationAzimuthSource>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SetupApplication), new PropertyMetadata<ITPSInstrumentSetup, ITPSSetupApplication>(nameof(ITPSInstrumentSetup.SetupApplication), null, CheckedConstraints<ITPSSetupApplication>.Empty, EnforcedConstraints<ITPSSetupApplication>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.SetsOfAnglesApplication), new PropertyMetadata<ITPSInstrumentSetup, ITPSSetsOfAnglesApplication>(nameof(ITPSInstrumentSetup.SetsOfAnglesApplication), null, CheckedConstraints<ITPSSetsOfAnglesApplication>.Empty, EnforcedConstraints<ITPSSetsOfAnglesApplication>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.MeasureForesightApplications), new PropertyMetadata<ITPSInstrumentSetup, List<ITPSMeasureForesightApplication>>(nameof(ITPSInstrumentSetup.MeasureForesightApplications), null, CheckedConstraints<List<ITPSMeasureForesightApplication>>.Empty, EnforcedConstraints<List<ITPSMeasureForesightApplication>>.Empty, false));
        properties.Add(nameof(ITPSInstrumentSetup.Transform), new PropertyMetadata<ITPSInstrumentSetup, Matrix4D?>(nameof(ITPSInstrumentSetup.Transform), null, CheckedConstraints<Matrix4D?>.Empty, EnforcedConstraints<Matrix4D?>.Empty, false));
        return properties;
      }
    }
}
