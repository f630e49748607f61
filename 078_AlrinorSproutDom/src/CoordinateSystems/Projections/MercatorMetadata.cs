using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.CoordinateSystems.Projections
{
    /// <summary>
    /// Metadata object for Mercator.
    /// </summary>
    [GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    public sealed class MercatorMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(() => CreateProperties());
        private static EqualsBuilder<IMercator> EqualsBuilder;

        static MercatorMetadata()
        {
            var builder = new EqualsBuilder<IMercator>();
            var p = Expression.Parameter(typeof(IMercator), "i");
            builder = builder.IncludeWithPrecision(Expression.Lambda<Func<IMercator, double>>(Expression.Property(p, typeof(IMercator).GetProperty("FalseE")), p), 12);
            p = Expression.Parameter(typeof(IMercator), "i");
            builder = builder.IncludeWithPrecision(Expression.Lambda<Func<IMercator, double>>(Expression.Property(p, typeof(IMercator).GetProperty("FalseN")), p), 12);
            p = Expression.Parameter(typeof(IMercator), "i");
            builder = builder.Include(Expression.Lambda<Func<IMercator, double>>(Expression.Property(p, typeof(IMercator).GetProperty("Lambda0")), p));
            EqualsBuilder = builder.Compile();
        }

        /// <summary>
        /// All metadata objects should have a dictionary of properties.
        /// </summary>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Gets the Dom type.
        /// </summary>
        public override Type DomType
        {
            get { return typeof(Mercator); }
        }

        /// <summary>
        /// Gets the InterfaceType
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IMercator); }
        }

        /// <summary>
        /// Equals implementation.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool AreEqual(IMercator a, IMercator b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IMercator, b as IMercator);
        }

        /// <summary>
        /// Create the properties.
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "FalseE", new PropertyMetadata<IMercator, double>("FalseE", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "FalseN", new PropertyMetadata<IMercator, double>("FalseN", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
                { "Lambda0", new PropertyMetadata<IMercator, double>("Lambda0", new Longitude(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty) },
            };
        }
    }
}
