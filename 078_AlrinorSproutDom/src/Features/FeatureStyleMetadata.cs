using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// The metadata for the <see cref="IFeatureStyle"/>-type.
    /// </summary>
    [Serializable]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class FeatureStyleMetadata : MetadataObject
    {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        /// <inheritdoc/>
        public override IDictionary<String, IPropertyMetadata> Properties => properties.Value;

        /// <inheritdoc/>
        public override Type DomType => typeof(FeatureStyle);

        /// <inheritdoc/>
        public override Type InterfaceType => typeof(IFeatureStyle);

        /// <summary>
        /// Checks whether two objects of type <see cref="IFeatureStyle"/> are equal feature-wise.
        /// </summary>
        /// <param name="a">The first object.</param>
        /// <param name="b">The second object.</param>
        /// <returns>True if <paramref name="a"/> and <paramref name="b"/> contain the same features, False otherwise.</returns>
        public static bool AreEqual(IFeatureStyle a, IFeatureStyle b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }
        private static EqualsBuilder<IFeatureStyle> EqualsBuilder = new EqualsBuilder<IFeatureStyle>()
            .Include(source => source.LineStyleName)
            .Include(source => source.StrokeColor)
            .Include(source => source.StrokeThickness)
            .Include(source => source.StrokePattern)
            .Include(source => source.ShadingColor)
            .Include(source => source.ShadingPattern)
            .Compile();

        /// <inheritdoc/>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IFeatureStyle, b as IFeatureStyle);
        }

        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
                   {
                        { "LineStyleName", new PropertyMetadata<IFeatureStyle, String>("LineStyleName", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false) },
                        { "StrokeColor", new PropertyMetadata<IFeatureStyle, Color>("StrokeColor", null, CheckedConstraints<Color>.Empty, EnforcedConstraints<Color>.Empty, false) },
                        { "StrokeThickness", new PropertyMetadata<IFeatureStyle, Int32>("StrokeThickness", null, CheckedConstraints<Int32>.Empty, EnforcedConstraints<Int32>.Empty, false) },
                        { "StrokePattern", new PropertyMetadata<IFeatureStyle, Int32>("StrokePattern", null, CheckedConstraints<Int32>.Empty, EnforcedConstraints<Int32>.Empty, false) },
                        { "ShadingColor", new PropertyMetadata<IFeatureStyle, Color>("ShadingColor", null, CheckedConstraints<Color>.Empty, EnforcedConstraints<Color>.Empty, false) },
                        { "ShadingPattern", new PropertyMetadata<IFeatureStyle, ShadingPattern>("ShadingPattern", null, CheckedConstraints<ShadingPattern>.Empty, EnforcedConstraints<ShadingPattern>.Empty, false) },
                   };
        }
    }
}
