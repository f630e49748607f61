using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CogoSettingsMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        
        static CogoSettingsMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            {
                return properties.Value;
            }
        }
        
        public override Type DomType
        {
            get
            {
                return typeof(CogoSettings);
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(ICogoSettings);
            }
        }
        
        private static readonly EqualsBuilder<ICogoSettings> EqualsBuilder = new EqualsBuilder<ICogoSettings>().
            Include(p => p.ResidualsAzimuth).
            Include(p => p.ResidualsHeight).
            Include(p => p.HeightCalculationKind).
            Compile();
        
        public static bool AreEqual(ICogoSettings a, ICogoSettings b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICogoSettings, b as ICogoSettings);
        }
        
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, IPropertyMetadata>();
            properties.Add("ResidualsAzimuth", (IPropertyMetadata)new PropertyMetadata<ICogoSettings, double>("ResidualsAzimuth", (MeasureBase)new Angle(true), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
            properties.Add("ResidualsHeight", (IPropertyMetadata)new PropertyMetadata<ICogoSettings, double>("ResidualsHeight", (MeasureBase)new Distance(), new CheckedConstraints<double>(new ICheckableConstraint<double>[] { new PositiveConstraint<double>() }), EnforcedConstraints<double>.Empty, false));
            properties.Add("HeightCalculationKind", (IPropertyMetadata)new PropertyMetadata<ICogoSettings, CogoHeightCalculationKind>("HeightCalculationKind", null, CheckedConstraints<CogoHeightCalculationKind>.Empty, EnforcedConstraints<CogoHeightCalculationKind>.Empty, false));
            return properties;
        }
    }
}
