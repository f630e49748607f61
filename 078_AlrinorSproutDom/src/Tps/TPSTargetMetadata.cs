using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Tps
{
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTargetMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(TPSTarget); }
        }
        public override Type InterfaceType
        {
            get { return typeof(ITPSTarget); }
        }
        public override Type BareType
        {
            get { return typeof(TPSTarget); }
        }
        private static readonly EqualsBuilder<ITPSTarget> EqualsBuilder =
            new EqualsBuilder<ITPSTarget>()
            .Include(x => x.Reflector)
            .Include(x => x.ReflectorHeight).Compile();

        public static bool AreEqual(ITPSTarget a, ITPSTarget b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b)
                    && SetupMetadata.AreEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSTarget, b as ITPSTarget);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(ISetup) }));
            properties.Add(nameof(ITPSTarget.Reflector), new PropertyMetadata<ITPSTarget, ITPSReflector>(nameof(ITPSTarget.Reflector), null, new CheckedConstraints<ITPSReflector>(new NotNullConstraint()), EnforcedConstraints<ITPSReflector>.Empty, false));
            properties.Add(nameof(ITPSTarget.ReflectorHeight), new PropertyMetadata<ITPSTarget, double>(nameof(ITPSTarget.ReflectorHeight), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return properties;
        }
    }
    [Serializable()]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSCorrectionMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(TPSCorrection); }
        }
        public override Type InterfaceType
        {
            get { return typeof(ITPSCorrection); }
        }
        private static readonly EqualsBuilder<ITPSCorrection> EqualsBuilder =
            new EqualsBuilder<ITPSCorrection>()
            .Include(x => x.ReferenceRadius)
            .Include(x => x.OffsetCentralMeridian)
            .Include(x => x.ScaleFactorCentralMeridian)
            .Include(x => x.DryTemperature)
            .Include(x => x.WetTemperature)
            .Include(x => x.Pressure)
            .Include(x => x.RefractionCoefficient)
            .Include(x => x.AtmosphericPPM)
            .Include(x => x.GeometricPPM).Compile();

        public static bool AreEqual(ITPSCorrection a, ITPSCorrection b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ITPSCorrection, b as ITPSCorrection);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add(nameof(ITPSCorrection.Created), new PropertyMetadata<ITPSCorrection, System.DateTime>(nameof(ITPSCorrection.Created), new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false));
            properties.Add(nameof(ITPSCorrection.ReferenceRadius), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.ReferenceRadius), new Distance(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.OffsetCentralMeridian), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.OffsetCentralMeridian), new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.ScaleFactorCentralMeridian), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.ScaleFactorCentralMeridian), new Scale(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.DryTemperature), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.DryTemperature), new Temperature(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.WetTemperature), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.WetTemperature), new Temperature(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.Pressure), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.Pressure), new Pressure(), new CheckedConstraints<double>(new PositiveConstraint<double>()), EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.RefractionCoefficient), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.RefractionCoefficient), null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.AtmosphericPPM), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.AtmosphericPPM), new Ppm(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            properties.Add(nameof(ITPSCorrection.GeometricPPM), new PropertyMetadata<ITPSCorrection, double>(nameof(ITPSCorrection.GeometricPPM), new Ppm(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false));
            return properties;
        }
    }
}
