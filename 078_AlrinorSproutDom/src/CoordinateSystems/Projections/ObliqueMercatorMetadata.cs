using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class ObliqueMercatorMetadata : MetadataObject
    {
        #region Private Static Fields

        static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        #endregion

        static readonly EqualsBuilder<IObliqueMercator> EqualsBuilder;

        static ObliqueMercatorMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IObliqueMercator>()
                .IncludeWithPrecision(item => item.FalseE, 12)
                .IncludeWithPrecision(item => item.FalseN, 12)
                .Include(item => item.Phi0)
                .Include(item => item.Lambda0)
                .IncludeWithPrecision(item => item.Scale, 12)
                .Include(item => item.Angle)
                .Include(item => item.AngleKind)
                .Compile();
        }
        #region Public Properties

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        #endregion
        #region Base Class Overrides

        public override Type DomType => typeof(ObliqueMercator);

        public override Type InterfaceType => typeof(IObliqueMercator);
        #endregion

        public static bool AreEqual(IObliqueMercator a, IObliqueMercator b)
            => EqualsBuilder.AreInterfaceEqual(a, b);
        public override bool AreInterfaceEqual(object a, object b)
            => AreEqual(a as IObliqueMercator, b as IObliqueMercator);

        #region Private Static Methods

        static Dictionary<string, IPropertyMetadata> CreateProperties()
            => new Dictionary<string, IPropertyMetadata>
               {
                   { nameof(IObliqueMercator.FalseE), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.FalseE), new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.FalseN), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.FalseN), new Distance(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.Phi0), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.Phi0), new Latitude(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.Lambda0), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.Lambda0), new Longitude(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.Scale), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.Scale), new Scale(), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.Angle), new PropertyMetadata<IObliqueMercator, Double>(nameof(IObliqueMercator.Angle), new Angle(true), CheckedConstraints<Double>.Empty, EnforcedConstraints<Double>.Empty, false) }
                 , { nameof(IObliqueMercator.AngleKind), new PropertyMetadata<IObliqueMercator, AngleKind>(nameof(IObliqueMercator.AngleKind), null, CheckedConstraints<AngleKind>.Empty, EnforcedConstraints<AngleKind>.Empty, false) }

               };

        #endregion
    }
}
