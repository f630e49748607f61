/*
 * Describes predefined layers to the metadata system: their property table and how two instances
 * are compared for equality. The property table is built on first access by copying the merged
 * property metadata of Layer and adding the two predefined-layer members. Equality runs in stages:
 * LayerMetadata decides the shared layer members, then ApplicableAttributes and OverlayStyle are
 * compared, and the first mismatch returns false.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Alrinor.Sprout.Media.Styles;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom.Features
{
    [Serializable]
    public sealed class PredefinedLayerMetadata : MetadataObject
    {
        /// <summary>
        /// With the default Lazy mode, CreateProperties runs once, on the first read of Properties,
        /// and the result is shared by all instances and threads.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> PropertiesField = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);

        public override Type DomType => typeof(PredefinedLayer);

        public override Type InterfaceType => typeof(IPredefinedLayer);

        public override IDictionary<string, IPropertyMetadata> Properties => PropertiesField.Value;

        public static bool AreEqual([CanBeNull] IPredefinedLayer a, [CanBeNull] IPredefinedLayer b)
        {
	        // Base layer members are checked first, so the two predefined-layer members are
	        // compared only when those already match.
	        if (!LayerMetadata.AreEqual(a, b))
	        {
		        return false;
	        }

	        if (a.ApplicableAttributes != b.ApplicableAttributes)
	        {
		        return false;
	        }

	        if (!OverlayStyle.AreEqual(a.OverlayStyle, b.OverlayStyle))
	        {
		        return false;
	        }

			return true;
        }

        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IPredefinedLayer, b as IPredefinedLayer);
        }

        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            // The initializer calls Add for each entry, so a key already present among Layer's
            // merged properties would throw ArgumentException instead of replacing it.
            return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(Layer)))
            {
                {   "ApplicableAttributes",
new PropertyMetadata<IPredefinedLayer, ApplicableLayerAttributes>(
                        "ApplicableAttributes",
                        null,
                        CheckedConstraints<ApplicableLayerAttributes>.Empty,
                        EnforcedConstraints<ApplicableLayerAttributes>.Empty,
                        false) },
                {   "OverlayStyle",
new PropertyMetadata<IPredefinedLayer, Media.Contracts.IOverlayStyle>(
                        "OverlayStyle",
                        null,
                        CheckedConstraints<Media.Contracts.IOverlayStyle>.Empty,
                        EnforcedConstraints<Media.Contracts.IOverlayStyle>.Empty,
                        false) }
            };
        }
    }

} 
