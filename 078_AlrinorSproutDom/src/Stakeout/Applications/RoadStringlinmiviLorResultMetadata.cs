namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Measures;
    using Alrinor.Sprout.Utility;

    /// <summary>The metadata class for the <see cref="RoadStringlinmiviLorResult" /> type.</summary>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class RoadStringlinmiviLorResultMetadata : MetadataObject
    {
        private static System.Lazy<IDictionary<string, IPropertyMetadata>> properties;

        private static EqualsBuilder<IRoadStringlinmiviLorResult> EqualsBuilder;

        static RoadStringlinmiviLorResultMetadata()
        {
            EqualsBuilder = new EqualsBuilder<IRoadStringlinmiviLorResult>()
                .Include(x => x.StringlineOffset)
                .Include(x => x.DeltaHeightStringline)
                .Compile();
            properties = new System.Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override System.Type DomType
        {
            get { return typeof(RoadStringlinmiviLorResult); }
        }

        /// <inheritdoc />
        public override System.Type InterfaceType
        {
            get { return typeof(IRoadStringlinmiviLorResult); }
        }

        /// <summary>Determines, if two objects are equal, comparing only the interfaces</summary>
        /// <param name="a">The first object</param>
        /// <param name="b">The second object</param>
        /// <returns>true, if the two objects are equal; otherwise false</returns>
        public static bool AreEqual(IRoadStringlinmiviLorResult a, IRoadStringlinmiviLorResult b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b) && RoadSurveyResultMetadata.AreEqual(a, b);
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IRoadStringlinmiviLorResult, b as IRoadStringlinmiviLorResult);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new List<System.Type>
        {
            typeof(IRoadSurveyResult),
        }))
                   {
                       { "StringlineOffset", new PropertyMetadata<IRoadStringlinmiviLorResult, double>("StringlineOffset", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                       { "DeltaHeightStringline", new PropertyMetadata<IRoadStringlinmiviLorResult, double>("DeltaHeightStringline", new Distance(), CheckedConstraints<double>.Empty, EnforcedConstraints<double>.Empty, false) },
                   };
        }
    }
}
