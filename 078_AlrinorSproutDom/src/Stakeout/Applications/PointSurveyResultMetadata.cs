using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Stakeout.Applications
{
    /// <inheritdoc />
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class PointSurveyResultMetadata : MetadataObject
    {
        private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
        private static EqualsBuilder<IPointSurveyResult> EqualsBuilder;

        static PointSurveyResultMetadata()
        {
            var      builder    = new EqualsBuilder<IPointSurveyResult>();
            EqualsBuilder       = builder.Include(a => a.TechnicalPoint).Compile();
            properties          = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        }

        /// <inheritdoc />
        public override IDictionary<string, IPropertyMetadata> Properties
        {
            get { return properties.Value; }
        }

        /// <inheritdoc />
        public override Type DomType
        {
            get { return typeof(PointSurveyResult); }
        }

        /// <inheritdoc />
        public override Type InterfaceType
        {
            get { return typeof(IPointSurveyResult); }
        }

        /// <inheritdoc />
        public static bool AreEqual(IPointSurveyResult a, IPointSurveyResult b)
        {
            if (EqualsBuilder.AreInterfaceEqual(a, b))
                return StakeoutResultMetadata.AreEqual(a, b);

            return false;
        }

        /// <inheritdoc />
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPointSurveyResult, b as IPointSurveyResult);
        }

        /// <summary>
        ///     Creates the properties metadata.
        /// </summary>
        /// <returns>The properties metadata.</returns>
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(Alrinor.Sprout.Dom.Stakeout.Applications.StakeoutResult) })) {
                                                            {
                                                                "TechnicalPoint", new PropertyMetadata<IPointSurveyResult, ITechnicalPoint>(
                                                                                      "TechnicalPoint",
                                                                                      null,
                                                                                      CheckedConstraints<ITechnicalPoint>.Empty,
                                                                                      EnforcedConstraints<ITechnicalPoint>.Empty,
                                                                                      false)
                                                            }};
        }
    }
}
