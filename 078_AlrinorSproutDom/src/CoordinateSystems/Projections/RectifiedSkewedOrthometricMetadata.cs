using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// The static metadata instance for RectifiedSkewedOrthometric.
    /// </summary>
    /// <remarks>
    /// This class is merely a cache in order to accelerate local resource intensive DOM access.
    /// </remarks>
    [Serializable]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT" )]
    public sealed class RectifiedSkewedOrthometricMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>( CreateProperties );
        private static EqualsBuilder<IRectifiedSkewedOrthometric> EqualsBuilder;
        /// <summary>
        /// Initializes a new instance of the <see cref="RectifiedSkewedOrthometricMetadata"/> class.
        /// </summary>
        /// <remarks>
        /// We have to use explicit method calls instead of fluents because of static initialization dependencies.
        /// </remarks>
        static RectifiedSkewedOrthometricMetadata()
        {
            // initialize AreEqual method
            var builder = new EqualsBuilder<IRectifiedSkewedOrthometric>();
            var a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.IncludeWithPrecision( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_FalseE" )
                ),
                a
            ), 12 );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.IncludeWithPrecision( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_FalseN" )
                ),
                a
            ), 12 );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_Phi0" )
                ),
                a
            ) );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_Lambda0" )
                ),
                a
            ) );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.IncludeWithPrecision( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_Scale" )
                ),
                a
            ), 12 );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, double>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_Angle" )
                ),
                a
            ) );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            builder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, AngleKind>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_AngleKind" )
                ),
                a
            ) );
            a = System.Linq.Expressions.Expression.Parameter( typeof( IRectifiedSkewedOrthometric ), "a" );
            EqualsBuilder = builder.Include( System.Linq.Expressions.Expression.Lambda<System.Func<IRectifiedSkewedOrthometric, bool>>(
                System.Linq.Expressions.Expression.Property(
                    a,
                    typeof( IRectifiedSkewedOrthometric ).GetMethod( "get_Rectify" )
                ),
                a
            ) ).Compile();
        }

        /// <summary>Gets meta information about the available properties.</summary>
        /// <returns>A dictionary containing the meta data, with the property name as the key.</returns>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get
            { return properties.Value; }
        }

        /// <summary>
        /// Gets the <see cref="Type"/> that can be used to create an instance of the interface if no suitable factory has been registered.
        /// </summary>
        public override System.Type DomType
        {
            get { return typeof(RectifiedSkewedOrthometric); }
        }

        /// <summary>
        /// Gets the interface <see cref="Type"/>.
        /// </summary>
        public override System.Type InterfaceType
        {
            get { return typeof( IRectifiedSkewedOrthometric ); }
        }

        /// <summary>
        /// Determines whether the values of two interfaces are equal.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns><c>true</c> if the values of both interfaces will be equal one they are applied, otherwise <c>false</c> regardless if the objects are equal or not.</returns>
        public static bool AreEqual( IRectifiedSkewedOrthometric a, IRectifiedSkewedOrthometric b )
        {
            return EqualsBuilder.AreInterfaceEqual( a, b );
        }

        /// <summary>
        /// Determines whether the values of two interfaces are equal.
        /// </summary>
        /// <param name="a">Object a.</param>
        /// <param name="b">Object b.</param>
        /// <returns>
        ///   <c>true</c> if the values of both interfaces will be equal one they are applied, otherwise <c>false</c> regardless if the objects are equal or not.</returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return RectifiedSkewedOrthometricMetadata.AreEqual(a as IRectifiedSkewedOrthometric, b as IRectifiedSkewedOrthometric);
        }

        /// <summary>Creates the properties used for reflection based-operations.</summary>
        /// <returns>A dictionary containing the meta data, with the property name as the key.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>{{"FalseE", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("FalseE", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"FalseN", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("FalseN", new Alrinor.Sprout.Model.Measures.Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"Phi0", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("Phi0", new Alrinor.Sprout.Model.Measures.Latitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"Lambda0", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("Lambda0", new Alrinor.Sprout.Model.Measures.Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"Scale", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("Scale", new Alrinor.Sprout.Model.Measures.Scale(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"Angle", new PropertyMetadata<IRectifiedSkewedOrthometric, double>("Angle", new Alrinor.Sprout.Model.Measures.Angle( true ), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false )},{"AngleKind", new PropertyMetadata<IRectifiedSkewedOrthometric, AngleKind>("AngleKind", null, CheckedConstraints<AngleKind>.Empty, EnforcedConstraints<AngleKind>.Empty, false )},{"Rectify", new PropertyMetadata<IRectifiedSkewedOrthometric, bool>("Rectify", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false )}};
        }
    }
}
