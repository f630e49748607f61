using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Features
{
    /// <summary>
    /// Metadata provider for SurfaceReference domain object
    /// </summary>
    [Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SurfaceReferenceMetadata : MetadataObject
    {
        #region Properties
        private static Lazy<IDictionary<String, IPropertyMetadata>> properties = new Lazy<IDictionary<String, IPropertyMetadata>>(CreateProperties);
        private static EqualsBuilder<ISurfaceReference> EqualsBuilder = new EqualsBuilder<ISurfaceReference>().Compile();

        /// <summary>
        /// Initializes a new instance of the SurfaceReferenceMetadata class.
        /// </summary>
        public SurfaceReferenceMetadata() { }

        /// <summary>
        /// Properties valid for this object
        /// </summary>
        public override IDictionary<String, IPropertyMetadata> Properties { get { return properties.Value; } }

        /// <summary>
        /// Gets the type of the Dom object.
        /// </summary>
        public override Type DomType { get { return typeof(SurfaceReference); } }
        /// <summary>
        /// Gets the type of the interface this metadata is used for.
        /// </summary>
        public override Type InterfaceType { get { return typeof(ISurfaceReference); } }
        #endregion

        #region Methods
        /// <summary>
        /// Determines if two ISurfaceReference objects are equal
        /// </summary>
        public static bool AreEqual(ISurfaceReference a, ISurfaceReference b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>
        /// Determines if two ISurfaceReference objects are equal
        /// </summary>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as ISurfaceReference, b as ISurfaceReference);
        }
        #endregion

        #region Private methods
        private static Dictionary<String, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<String, IPropertyMetadata>
            {
                { "Feature", new PropertyMetadata<ISurfaceReference, IFeature>("Feature", null, CheckedConstraints<IFeature>.Empty, EnforcedConstraints<IFeature>.Empty, false) },
				{ "Shape", new PropertyMetadata<ISurfaceReference, Geometry.Contracts.IShape>("Shape", null, CheckedConstraints<Geometry.Contracts.IShape>.Empty, EnforcedConstraints<Geometry.Contracts.IShape>.Empty, false) },
			};
        }
        #endregion
    }
}
