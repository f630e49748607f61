using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Level.Applications
{
    /// <summary>
    ///   Product decription metadata.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class LevelMeasureApplicationMetadata : MetadataObject {
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(() => CreateProperties());
        private static readonly EqualsBuilder<ILevelMeasureApplication> EqualsBuilder;

        static LevelMeasureApplicationMetadata()
        {
            EqualsBuilder = new EqualsBuilder<ILevelMeasureApplication>().Compile();
        }

        /// <summary>
        /// Compares <paramref name="a"/> to <paramref name="b"/> using the defined equals criteria in the 'LevelMeasureApplication' interface.
        /// </summary>
        /// <param name="a">The object instance to be compared to <paramref name="b"/>.</param>
        /// <param name="b">The object instance to be compared to <paramref name="a"/>.</param>
        /// <returns>True if <paramref name="a"/> and <paramref name="b"/> are equal otherwise false.</returns>
        /// <remarks>Defnition of equal here is field by field equality, but not reference equality (so this is a 'deep' equals).</remarks>
        public static bool AreEqual(ILevelMeasureApplication a, ILevelMeasureApplication b) {
            if (!EqualsBuilder.AreInterfaceEqual(a, b)) {
                return false;
            }
            return ApplicationMetadata.AreEqual(a, b);
        }

        /// <summary>
        /// Compares <paramref name="a"/> to <paramref name="b"/> using the defined equals criteria in the 'LevelMeasureApplication' interface.
        /// </summary>
        /// <param name="a">The object instance to be compared to <paramref name="b"/>.</param>
        /// <param name="b">The object instance to be compared to <paramref name="a"/>.</param>
        /// <returns>True if <paramref name="a"/> and <paramref name="b"/> are equal otherwise false.</returns>
        /// <remarks>Defnition of equal here is field by field equality, but not reference equality (so this is a 'deep' equals).</remarks>
        public override Boolean AreInterfaceEqual(Object a, Object b) {
            return AreEqual(a as ILevelMeasureApplication, b as ILevelMeasureApplication);
        }

        /// <summary>
        ///   Gets the meta data for all the properties.
        /// </summary>
        /// <value>
        ///   The properties.
        /// </value>
        public override IDictionary<String, IPropertyMetadata> Properties => properties.Value;

        /// <summary>
        ///   Gets the type of the class this metadata describes.
        /// </summary>
        public override Type DomType => typeof(LevelMeasureApplication);

        /// <summary>
        ///   Gets the type of the interface this metadata describes.
        /// </summary>
        public override Type InterfaceType => typeof(ILevelMeasureApplication);

        private static Dictionary<String, IPropertyMetadata> CreateProperties() {
            return new Dictionary<String, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(IApplication))) {
                {
                                        "Uuid",
                                        new PropertyMetadata<ILevelMeasureApplication, String>("Uuid", null, CheckedConstraints<String>.Empty, EnforcedConstraints<String>.Empty, false)
                                    },
                {
                                        "Measurements",
                                        new PropertyMetadata<ILevelMeasureApplication, List<ILevelMeasurement>>("Measurements", null, CheckedConstraints<List<ILevelMeasurement>>.Empty, EnforcedConstraints<List<ILevelMeasurement>>.Empty, false)
                                    }
            };
        }
    }
}
