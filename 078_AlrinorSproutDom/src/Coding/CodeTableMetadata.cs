using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Dom.Coding
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class CodeTableMetadata : Model.MetadataObject
    {
        private static readonly Lazy<IDictionary<string, Model.IPropertyMetadata>> properties = new Lazy<IDictionary<string, Model.IPropertyMetadata>>(CreateProperties);

        private static EqualsBuilder<ICodeTable> EqualsBuilder;

        static CodeTableMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ICodeTable>().Include(obj => obj.Created)
                                .Include(obj => obj.DefaultClassification)
                                .Include(obj => obj.Name)
                                .Include(obj => obj.Description)
                                .Compile();
        }

        public override IDictionary<string, Model.IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(CodeTable);

        public override Type InterfaceType => typeof(ICodeTable);

        public override Type BareType => typeof(CodeTable);

        public static bool AreEqual(ICodeTable a, ICodeTable b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ICodeTable, b as ICodeTable);
        }

        private static Dictionary<string, Model.IPropertyMetadata> CreateProperties()
        {
            var properties = new Dictionary<string, Model.IPropertyMetadata>();

            properties[Created] = new Model.PropertyMetadata<ICodeTable, DateTime>(Created, new Model.Measures.DateTime(), Model.Constraints.CheckedConstraints<DateTime>.Empty, Model.Constraints.EnforcedConstraints<DateTime>.Empty);
            properties[DefaultClassification] = new Model.PropertyMetadata<ICodeTable, string>(DefaultClassification, null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty);
            properties[Name] = new Model.PropertyMetadata<ICodeTable, string>(Name, null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty);
            properties[Description] = new Model.PropertyMetadata<ICodeTable, string>(Description, null, Model.Constraints.CheckedConstraints<string>.Empty, Model.Constraints.EnforcedConstraints<string>.Empty);
            properties[IsCreatorOf] = new Model.PropertyMetadata<ICodeTable, IContact>(IsCreatorOf, null, Model.Constraints.CheckedConstraints<IContact>.Empty, Model.Constraints.EnforcedConstraints<IContact>.Empty);
            properties[HasCodeGroup] = new Model.PropertyMetadata<ICodeTable, List<ICodeGroup>>(HasCodeGroup, null, Model.Constraints.CheckedConstraints<List<ICodeGroup>>.Empty, Model.Constraints.EnforcedConstraints<List<ICodeGroup>>.Empty);
            properties[HasLayer] = new Model.PropertyMetadata<ICodeTable, List<ILayer>>(HasLayer, null, Model.Constraints.CheckedConstraints<List<ILayer>>.Empty, Model.Constraints.EnforcedConstraints<List<ILayer>>.Empty);
            properties[HasGenericDecorator] = new Model.PropertyMetadata<ICodeTable, List<IBlock>>(HasGenericDecorator, null, Model.Constraints.CheckedConstraints<List<IBlock>>.Empty, Model.Constraints.EnforcedConstraints<List<IBlock>>.Empty);
            properties[HasLineStyle] = new Model.PropertyMetadata<ICodeTable, List<ILineStyle>>(HasLineStyle, null, Model.Constraints.CheckedConstraints<List<ILineStyle>>.Empty, Model.Constraints.EnforcedConstraints<List<ILineStyle>>.Empty);

            return properties;
        }
    }
}
