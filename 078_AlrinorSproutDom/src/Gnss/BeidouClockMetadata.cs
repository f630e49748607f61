namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BeidouClockMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static readonly EqualsBuilder<IBeidouClock> EqualsBuilder;

        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType => typeof(BeidouClock);

        public override Type InterfaceType => typeof(IBeidouClock);

        static BeidouClockMetadata()
        {
            var builder = new EqualsBuilder<IBeidouClock>();

            var parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, ushort>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_WN")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, uint>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_Tow")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A0")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A1")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, sbyte>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_DeltaTls")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, ushort>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_WNlsf")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, uint>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_DN")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, sbyte>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_DeltaTlsf")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A0G")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A1G")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A0E")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A1E")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A0R")),
                parameter
            ));

            parameter = Expression.Parameter(typeof(IBeidouClock), "obj");
            builder = builder.Include(Expression.Lambda<Func<IBeidouClock, double>>
            (
                Expression.Property(parameter, typeof(IBeidouClock).GetMethod("get_A1R")),
                parameter
            ));

            EqualsBuilder = builder.Compile();

            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        public static bool AreEqual(IBeidouClock a, IBeidouClock b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBeidouClock, b as IBeidouClock);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "WN", new PropertyMetadata<IBeidouClock, ushort>("WN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "Tow", new PropertyMetadata<IBeidouClock, uint>("Tow", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                { "A0", new PropertyMetadata<IBeidouClock, double>("A0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A1", new PropertyMetadata<IBeidouClock, double>("A1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "DeltaTls", new PropertyMetadata<IBeidouClock, sbyte>("DeltaTls", null, CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
                { "WNlsf", new PropertyMetadata<IBeidouClock, ushort>("WNlsf", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                { "DN", new PropertyMetadata<IBeidouClock, uint>("DN", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                { "DeltaTlsf", new PropertyMetadata<IBeidouClock, sbyte>("DeltaTlsf", null, CheckedConstraints<sbyte>.Empty, EnforcedConstraints<sbyte>.Empty, false) },
                { "A0G", new PropertyMetadata<IBeidouClock, double>("A0G", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A1G", new PropertyMetadata<IBeidouClock, double>("A1G", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A0E", new PropertyMetadata<IBeidouClock, double>("A0E", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A1E", new PropertyMetadata<IBeidouClock, double>("A1E", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A0R", new PropertyMetadata<IBeidouClock, double>("A0R", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                { "A1R", new PropertyMetadata<IBeidouClock, double>("A1R", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }
    }
}
