using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class GroupableMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties =
        new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        private static EqualsBuilder<IGroupable> EqualsBuilder;

        static GroupableMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IGroupable>().Include(a => a.DataSource).Compile();
        }

        public override IDictionary<string, IPropertyMetadata> Properties { get { return properties.Value; } }

        public override Type DomType { get { return typeof(VirtualGroupable); } }

        public override Type InterfaceType { get { return typeof(IGroupable); } }

        public override Type BareType { get { return typeof(Groupable); } }

        public static bool AreEqual(IGroupable a, IGroupable b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(Object a, Object b)
        {
            return AreEqual(a as IGroupable, b as IGroupable);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                {
                    "DataSource",
                    new PropertyMetadata<IGroupable, IDataSource>(
                        "DataSource",
                        null,
                        CheckedConstraints<IDataSource>.Empty,
                        EnforcedConstraints<IDataSource>.Empty,
                        false)
                },
            };
        }
    }
}
