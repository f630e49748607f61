namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class BeidouIonoMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IBeidouIono> EqualsBuilder;

        static BeidouIonoMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IBeidouIono>()
                                .Include(p => p.WN)
                                .Include(p => p.Tow)
                                .Include(p => p.A0)
                                .Include(p => p.A1)
                                .Include(p => p.A2)
                                .Include(p => p.A3)
                                .Include(p => p.B0)
                                .Include(p => p.B1)
                                .Include(p => p.B2)
                                .Include(p => p.B3)
                                .Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        public override Type DomType
        {
            get { return typeof(Dom.Gnss.BeidouIono); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IBeidouIono); }
        }

        public static bool AreEqual(IBeidouIono a, IBeidouIono b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IBeidouIono, b as IBeidouIono);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {"WN", new PropertyMetadata<IBeidouIono, ushort>("WN", null, CheckedConstraints<ushort>.Empty, EnforcedConstraints<ushort>.Empty, false) },
                {"Tow", new PropertyMetadata<IBeidouIono, uint>("Tow", null, CheckedConstraints<uint>.Empty, EnforcedConstraints<uint>.Empty, false) },
                {"A0", new PropertyMetadata<IBeidouIono, double>("A0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"A1", new PropertyMetadata<IBeidouIono, double>("A1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"A2", new PropertyMetadata<IBeidouIono, double>("A2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"A3", new PropertyMetadata<IBeidouIono, double>("A3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"B0", new PropertyMetadata<IBeidouIono, double>("B0", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"B1", new PropertyMetadata<IBeidouIono, double>("B1", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"B2", new PropertyMetadata<IBeidouIono, double>("B2", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                {"B3", new PropertyMetadata<IBeidouIono, double>("B3", null, CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
            };
        }
    }
}
