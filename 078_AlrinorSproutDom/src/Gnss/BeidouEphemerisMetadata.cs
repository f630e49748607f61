namespace Alrinor.Sprout.Dom.Gnss
{
    using Alrinor.Sprout.Model;
    using System;
    using System.Collections.Generic;

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BeidouEphemerisMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static Alrinor.Sprout.Utility.EqualsBuilder<IBeidouEphemeris> EqualsBuilder;

        static BeidouEphemerisMetadata()
        {
            var equalsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IBeidouEphemeris>();
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Byte>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_Health")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Byte>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_IODE")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Byte>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_IODC")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Byte>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_Urai")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Double>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_Tgd1")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.Double>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_Tgd2")), p)));
            }
            {
                var p = System.Linq.Expressions.Expression.Parameter(typeof(IBeidouEphemeris), "x");
                equalsBuilder = equalsBuilder.Include((System.Linq.Expressions.Expression<Func<IBeidouEphemeris, System.UInt32>>)
                    (System.Linq.Expressions.Expression.Lambda(System.Linq.Expressions.Expression.Property(p, typeof(IBeidouEphemeris).GetMethod("get_Toc")), p)));
            }
            EqualsBuilder = equalsBuilder.Compile();
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(BeidouEphemeris); } }

        public override Type InterfaceType { get { return typeof(IBeidouEphemeris); } }

        public static bool AreEqual(IBeidouEphemeris a, IBeidouEphemeris b)
        {
            return (EqualsBuilder.AreInterfaceEqual(a, b)) ? GNSSEphemerisMetadata.AreEqual((IGNSSEphemeris)a, (IGNSSEphemeris)b) : false;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBeidouEphemeris, b as IBeidouEphemeris);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new Type[] { typeof(IGNSSEphemeris) }))
            {
                {"Health", new PropertyMetadata<IBeidouEphemeris, System.Byte>("Health", null, Model.Constraints.CheckedConstraints<System.Byte>.Empty, Model.Constraints.EnforcedConstraints<System.Byte>.Empty, false)},
                {"IODE", new PropertyMetadata<IBeidouEphemeris, System.Byte>("IODE", null, Model.Constraints.CheckedConstraints<System.Byte>.Empty, Model.Constraints.EnforcedConstraints<System.Byte>.Empty, false)},
                {"IODC", new PropertyMetadata<IBeidouEphemeris, System.Byte>("IODC", null, Model.Constraints.CheckedConstraints<System.Byte>.Empty, Model.Constraints.EnforcedConstraints<System.Byte>.Empty, false)},
                {"Urai", new PropertyMetadata<IBeidouEphemeris, System.Byte>("Urai", null, Model.Constraints.CheckedConstraints<System.Byte>.Empty, Model.Constraints.EnforcedConstraints<System.Byte>.Empty, false)},
                {"Tgd1", new PropertyMetadata<IBeidouEphemeris, System.Double>("Tgd1", null, Model.Constraints.CheckedConstraints<System.Double>.Empty, Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},
                {"Tgd2", new PropertyMetadata<IBeidouEphemeris, System.Double>("Tgd2", null, Model.Constraints.CheckedConstraints<System.Double>.Empty, Model.Constraints.EnforcedConstraints<System.Double>.Empty, false)},
                {"Toc", new PropertyMetadata<IBeidouEphemeris, System.UInt32>("Toc", null, Model.Constraints.CheckedConstraints<System.UInt32>.Empty, Model.Constraints.EnforcedConstraints<System.UInt32>.Empty, false)},
            };
        }
    }
}
