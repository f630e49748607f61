namespace Alrinor.Sprout.Dom
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Media;
    /// <summary>
    /// Metadata for object SetupStyle.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SetupStyleMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<ISetupStyle> EqualsBuilder = new EqualsBuilder<ISetupStyle>()
.Include(o => o.StrokeColor)
.Compile();
        static SetupStyleMetadata()
        {
            properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }
        public static bool AreEqual(ISetupStyle a, ISetupStyle b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        public override IDictionary<string, IPropertyMetadata> Properties => properties.Value;

        public override Type DomType => typeof(SetupStyle);
        public override Type InterfaceType => typeof(ISetupStyle);

        public override bool AreInterfaceEqual(object a, object b) => AreEqual(a as ISetupStyle, b as ISetupStyle);

        private static Dictionary<string, IPropertyMetadata> CreateProperties() => new Dictionary<string, IPropertyMetadata>
{
{ "StrokeColor", new PropertyMetadata<ISetupStyle, Color>("StrokeColor", null, CheckedConstraints<Color>.Empty, EnforcedConstraints<Color>.Empty, false)  },
};

    }


}
