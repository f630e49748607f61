using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Infrastructure
{
    /// <summary>
    /// Metadata about <see cref="AlignmentGroup"/>
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class AlignmentGroupMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IAlignmentGroup> EqualsBuilder;

        static AlignmentGroupMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
            
            EqualsBuilder = new EqualsBuilder<IAlignmentGroup>()
                .Include(x => x.Name)
                .Include(x => x.Description)
                .Include(x => x.DateTime).Compile();
        }

        public override IDictionary<string,IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <summary>
        /// Return the DomType
        /// </summary>
        public override Type DomType
        {
            get { return typeof(AlignmentGroup); }
        }

        /// <summary>
        /// Return the interface type.
        /// </summary>
        public override Type InterfaceType
        {
            get { return typeof(IAlignmentGroup); }
        }

        /// <summary>
        /// Safe strict equals
        /// </summary>
        public static bool AreEqual(IAlignmentGroup a, IAlignmentGroup b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Implements the static equals using the static AreEqual function.
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IAlignmentGroup, b as IAlignmentGroup);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { nameof(IAlignmentGroup.Name), new PropertyMetadata<IAlignmentGroup, string>(nameof(IAlignmentGroup.Name), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },                { nameof(IAlignmentGroup.Description), new PropertyMetadata<IAlignmentGroup, string>(nameof(IAlignmentGroup.Description), null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) },                { nameof(IAlignmentGroup.DateTime), new PropertyMetadata<IAlignmentGroup, System.DateTime>(nameof(IAlignmentGroup.DateTime), new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), CheckedConstraints<System.DateTime>.Empty, EnforcedConstraints<System.DateTime>.Empty, false) },                { nameof(IAlignmentGroup.Alignments), new PropertyMetadata<IAlignmentGroup, List<IAlignment>>(nameof(IAlignmentGroup.Alignments), null, CheckedConstraints<List<IAlignment>>.Empty, EnforcedConstraints<List<IAlignment>>.Empty, false) }            };
        }

    }
}
