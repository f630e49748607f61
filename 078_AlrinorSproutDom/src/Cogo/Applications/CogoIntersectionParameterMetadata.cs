namespace Alrinor.Sprout.Dom.Cogo.Applications
{
    using Geometry.Contracts;
    using Media.Contracts;
    using Model;
    using Model.Constraints;
    using Model.Measures;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Utility;

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public sealed class CogoIntersectionParameterMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static readonly EqualsBuilder<ICogoIntersectionParameter> EqualsBuilder
            = new EqualsBuilder<ICogoIntersectionParameter>()
                .Include( parameter => parameter.Method )
                .Include( parameter => parameter.ResultSelectionMethod )
                .Include( parameter => parameter.Point1 )
                .Include( parameter => parameter.Point2 )
                .Include( parameter => parameter.Point3 )
                .Include( parameter => parameter.Point4 )
                .Include( parameter => parameter.Bearing1 )
                .Include( parameter => parameter.Bearing2 )
                .Include( parameter => parameter.Distance1 )
                .Include( parameter => parameter.Distance2 )
                .Include( parameter => parameter.Offset1 )
                .Include( parameter => parameter.Offset2 )
                .Include( parameter => parameter.Measurement1 )
                .Include( parameter => parameter.Measurement2 )
                .Include( parameter => parameter.ExtendLine )
                .Compile();

        static CogoIntersectionParameterMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>( CreateProperties );
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override System.Type DomType
        {
            get { return typeof( CogoIntersectionParameter ); }
        }

        public override System.Type InterfaceType
        {
            get { return typeof( ICogoIntersectionParameter ); }
        }

        public static bool AreEqual( ICogoIntersectionParameter a, ICogoIntersectionParameter b )
        {
            return
                EqualsBuilder.AreInterfaceEqual( a, b )
                    ? CogoCalculationParameterMetadata.AreEqual( a, b )
                    : false;
        }

        public override bool AreInterfaceEqual( object a, object b )
        {
            return
                AreEqual( a as ICogoIntersectionParameter, b as ICogoIntersectionParameter );
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>( TypeMetadataProvider.Instance.GetMergedProperties( typeof( CogoCalculationParameter ) ) )
            {
                {
                    "Method",
                    new PropertyMetadata<ICogoIntersectionParameter, CogoIntersectionMethod>( "Method", null, CheckedConstraints<CogoIntersectionMethod>.Empty, EnforcedConstraints<CogoIntersectionMethod>.Empty, false )
                },
                {
                    "ResultSelectionMethod",
                    new PropertyMetadata<ICogoIntersectionParameter, CogoResultSelectionMethod>( "ResultSelectionMethod", null, CheckedConstraints<CogoResultSelectionMethod>.Empty, EnforcedConstraints<CogoResultSelectionMethod>.Empty, false )
                },
                {
                    "Point1",
                    new PropertyMetadata<ICogoIntersectionParameter, IPoint3>( "Point1", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false )
                },
                {
                    "Point2",
                    new PropertyMetadata<ICogoIntersectionParameter, IPoint3>( "Point2", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false )
                },
                {
                    "Point3",
                    new PropertyMetadata<ICogoIntersectionParameter, IPoint3>( "Point3", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false )
                },
                {
                    "Point4",
                    new PropertyMetadata<ICogoIntersectionParameter, IPoint3>( "Point4", null, CheckedConstraints<IPoint3>.Empty, EnforcedConstraints<IPoint3>.Empty, false )
                },
                {
                    "Bearing1",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Bearing1", new Angle( true ), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Bearing2",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Bearing2", new Angle( true ), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Distance1",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Distance1", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Distance2",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Distance2", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Offset1",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Offset1", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Offset2",
                    new PropertyMetadata<ICogoIntersectionParameter, double>( "Offset2", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )
                },
                {
                    "Measurement1",
                    new PropertyMetadata<ICogoIntersectionParameter, IMeasurement>( "Measurement1", null, CheckedConstraints<IMeasurement>.Empty, EnforcedConstraints<IMeasurement>.Empty, false )
                },
                {
                    "Measurement2",
                    new PropertyMetadata<ICogoIntersectionParameter, IMeasurement>( "Measurement2", null, CheckedConstraints<IMeasurement>.Empty, EnforcedConstraints<IMeasurement>.Empty, false )
                },
                {
                    "ExtendLine",
                    new PropertyMetadata<ICogoIntersectionParameter, bool>( "ExtendLine", new Distance(), CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false )
                }
            };
        }
    }
}
