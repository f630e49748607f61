using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using SysExpression = System.Linq.Expressions.Expression;

namespace Alrinor.Sprout.Dom
{
    [System.Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class CoordinateReferenceSystemMetadata : MetadataObject
    {
        #region Declarations of metadata fields

        private static readonly System.Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<ICoordinateReferenceSystem> EqualsBuilder;

        #endregion

        #region Singleton metadata field management

        /// <summary>
        /// Initializes the <see cref="CoordinateReferenceSystemMetadata"/> class.
        /// </summary>
        static CoordinateReferenceSystemMetadata()
        {
            {
                EqualsBuilder<ICoordinateReferenceSystem> builder = new EqualsBuilder<ICoordinateReferenceSystem>();
                var a = SysExpression.Parameter(typeof(ICoordinateReferenceSystem), "a");


                builder = builder.Include(SysExpression.Lambda<System.Func<ICoordinateReferenceSystem, GeodeticDatumKind>>(SysExpression.Property(a, typeof(ICoordinateReferenceSystem).GetMethod("get_GeodeticDatum", new System.Type[] { })), a));

                a = SysExpression.Parameter(typeof(ICoordinateReferenceSystem), "a");

                builder = builder.Include(SysExpression.Lambda<System.Func<ICoordinateReferenceSystem, CoordinateSystemKind>>(SysExpression.Property(a, typeof(ICoordinateReferenceSystem).GetMethod("get_CoordinateSystem", new System.Type[] { })), a));

                a = SysExpression.Parameter(typeof(ICoordinateReferenceSystem), "a");

                EqualsBuilder = builder.Include(SysExpression.Lambda<System.Func<ICoordinateReferenceSystem, HeightKind>>(SysExpression.Property(a, typeof(ICoordinateReferenceSystem).GetMethod("get_HeightKind", new System.Type[] { })), a)).Compile();
            }

            properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        #endregion

        #region IMetadataObject implementation

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc />
        public override System.Type DomType => typeof(CoordinateReferenceSystem);

        /// <inheritdoc />
        public override System.Type InterfaceType => typeof(ICoordinateReferenceSystem);

        #endregion

        #region ICloneableDomainObjectTypeMetadata implementation

        /// <inheritdoc />
        public static bool AreEqual(ICoordinateReferenceSystem a, ICoordinateReferenceSystem b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICoordinateReferenceSystem, b as ICoordinateReferenceSystem);
        }

        #endregion

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(ICoordinateReferenceSystem.GeodeticDatum), new PropertyMetadata<ICoordinateReferenceSystem, GeodeticDatumKind>(nameof(ICoordinateReferenceSystem.GeodeticDatum), (MeasureBase)null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false) },
                { nameof(ICoordinateReferenceSystem.CoordinateSystem), new PropertyMetadata<ICoordinateReferenceSystem, CoordinateSystemKind>(nameof(ICoordinateReferenceSystem.CoordinateSystem), (MeasureBase)null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false) },
                { nameof(ICoordinateReferenceSystem.HeightKind), new PropertyMetadata<ICoordinateReferenceSystem, HeightKind>(nameof(ICoordinateReferenceSystem.HeightKind), (MeasureBase)null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) }
            };
        }
    }
}
