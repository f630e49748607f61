using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadElementGroupMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IRoadElementGroup> EqualsBuilder;

        static RoadElementGroupMetadata() 
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            EqualsBuilder = new EqualsBuilder<IRoadElementGroup>()
                    .Include(x => x.Name)
                    .Include(x => x.Description)
                    .Include(x => x.DateTime)
                    .Compile<RoadElementGroupMetadata>();
        }

        public RoadElementGroupMetadata() 
        { }

        public override IDictionary<string, IPropertyMetadata> Properties { get => properties.Value; }
        public override Type DomType { get => typeof(RoadElementGroup); }
        public override Type InterfaceType { get => typeof(IRoadElementGroup); }

        public static bool AreEqual(IRoadElementGroup a, IRoadElementGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadElementGroup, b as IRoadElementGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "Name", new PropertyMetadata<IRoadElementGroup, string>("Name", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "Description", new PropertyMetadata<IRoadElementGroup, string>("Description", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },
                { "DateTime", new PropertyMetadata<IRoadElementGroup, DateTime>("DateTime", new Alrinor.Sprout.Model.Measures.DateTime(Alrinor.Sprout.Model.Measures.DateTimeFormat.dateAndTime), CheckedConstraints<DateTime>.Empty, EnforcedConstraints<DateTime>.Empty, false) },
                { "RoadElements", new PropertyMetadata<IRoadElementGroup, List<IRoadElement>>("RoadElements", null, CheckedConstraints<List<IRoadElement>>.Empty, EnforcedConstraints<List<IRoadElement>>.Empty, false) },
            };
        }
    }
}
