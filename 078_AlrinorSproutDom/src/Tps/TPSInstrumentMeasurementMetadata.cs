using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Tps
{
/// <summary>
/// Provides access to schema metadata for <see cref="ITPSInstrumentMeasurement"/>.
/// </summary>
[Serializable]
[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
public sealed class TPSInstrumentMeasurementMetadata : MetadataObject
{
    private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

    /// <inheritdoc/>
    public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

    /// <inheritdoc/>
    public override Type DomType => typeof(TPSInstrumentMeasurement);

    /// <inheritdoc/>
    public override Type InterfaceType => typeof(ITPSInstrumentMeasurement);

    private static EqualsBuilder<ITPSInstrumentMeasurement> EqualsBuilder = new EqualsBuilder<ITPSInstrumentMeasurement>()
        .Include(m => m.FaceKind)
        .Include(m => m.Calibration)
        .Include(m => m.Inclination)
        .Include(m => m.AbsDistanceAccuracy)
        .Include(m => m.RelDistanceAccuracy)
        .Include(m => m.EDMKind)
        .Include(m => m.EDMMode)
        .Include(m => m.ATRMode)
        .Compile();
    /// <inheritdoc/>
    public static bool AreEqual(ITPSInstrumentMeasurement a, ITPSInstrumentMeasurement b)
    {
        if (EqualsBuilder.AreInterfaceEqual(a, b))
        {
            return TPSMeasurementMetadata.AreEqual(a, b);
        }

        return false;
    }

    /// <inheritdoc/>
    public override bool AreInterfaceEqual(object a, object b)
    {
        return AreEqual(a as ITPSInstrumentMeasurement, b as ITPSInstrumentMeasurement);
    }

    private static Dictionary<string, IPropertyMetadata> CreateProperties()
    {
        var dict = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(TPSMeasurement)));
        dict.Add(nameof(ITPSInstrumentMeasurement.FaceKind), new PropertyMetadata<ITPSInstrumentMeasurement, FaceKind>(nameof(ITPSInstrumentMeasurement.FaceKind), measure: null, checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.Calibration), new PropertyMetadata<ITPSInstrumentMeasurement, ITPSCalibration>(nameof(ITPSInstrumentMeasurement.Calibration), measure: null, checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.Inclination), new PropertyMetadata<ITPSInstrumentMeasurement, IInclination>(nameof(ITPSInstrumentMeasurement.Inclination), measure: null, checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.AbsDistanceAccuracy), new PropertyMetadata<ITPSInstrumentMeasurement, double>(nameof(ITPSInstrumentMeasurement.AbsDistanceAccuracy), new Distance(), checkedConstraints: new CheckedConstraints<double>(new PositiveConstraint<double>()), enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.RelDistanceAccuracy), new PropertyMetadata<ITPSInstrumentMeasurement, double>(nameof(ITPSInstrumentMeasurement.RelDistanceAccuracy), new Ppm(), checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.EDMKind), new PropertyMetadata<ITPSInstrumentMeasurement, EDMKind>(nameof(ITPSInstrumentMeasurement.EDMKind), measure: null, checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.EDMMode), new PropertyMetadata<ITPSInstrumentMeasurement, EDMMode>(nameof(ITPSInstrumentMeasurement.EDMMode), measure: null, checkedConstraints: null, enforcedConstraints: null));
        dict.Add(nameof(ITPSInstrumentMeasurement.ATRMode), new PropertyMetadata<ITPSInstrumentMeasurement, ATRMode>(nameof(ITPSInstrumentMeasurement.ATRMode), measure: null, checkedConstraints: null, enforcedConstraints: null));
        return dict;
    }
}
}
