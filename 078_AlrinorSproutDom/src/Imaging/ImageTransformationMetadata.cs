#pragma warning disable 1591

namespace Alrinor.Sprout.Dom.Imaging
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.Security.Cryptography;
	using System.Xml.Schema;
	using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Model.Constraints;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;
	
	/// <summary>Meta informations about the properties of the DOM type <see cref="IImageTransformation"/></summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[System.Serializable]
	public sealed class ImageTransformationMetadata : MetadataObject
	{
		
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		private static readonly EqualsBuilder<IImageTransformation> EqualsBuilder = new EqualsBuilder<IImageTransformation>()
				.Include(d => d.CRS)
				.Include(d => d.TransformationParam)
				.Compile();

        /// <inheritdoc/>
        public override IDictionary<string, IPropertyMetadata> Properties
        {
			get
			{
				return properties.Value;
			}
		}

        /// <inheritdoc/>
        public override Type DomType
        {
			get
			{
				return typeof(ImageTransformation);
			}
		}

        /// <inheritdoc/>
        public override Type InterfaceType
        {
			get
			{
				return typeof(IImageTransformation);
			}
		}

        /// <summary>Compares two objects for equality.</summary>
        ///
        /// <param name = "a">
        /// The first object.
        /// </param>
        /// <param name = "b">
        /// The second object.
        /// </param>
        ///
        /// <returns>
        /// <c>true</c> if the two objects are equal; <c>false</c> otherwise.
        /// </returns>
        public static bool AreEqual(IImageTransformation a, IImageTransformation b)
        {
            return EqualsBuilder.AreInterfaceEqual(a, b);
        }

        /// <summary>Compares two objects for equality.</summary>
        ///
        /// <param name = "a">
        /// The first object.
        /// </param>
        /// <param name = "b">
        /// The second object.
        /// </param>
        ///
        /// <returns>
        /// <c>true</c> if the two objects are equal; <c>false</c> otherwise.
        /// </returns>
        public override bool AreInterfaceEqual(object a, object b)
        {
            return AreEqual(a as IImageTransformation, b as IImageTransformation);
        }

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var properties = new Dictionary<string, IPropertyMetadata>();
			
			properties.Add(ImageTransformation.CRSPropertyString, (IPropertyMetadata)new PropertyMetadata<IImageTransformation, ICoordinateReferenceSystem>(
				ImageTransformation.CRSPropertyString, null, new CheckedConstraints<ICoordinateReferenceSystem>(new NotNullConstraint()), EnforcedConstraints<ICoordinateReferenceSystem>.Empty, false));
			properties.Add(ImageTransformation.TransformationParamPropertyString, (IPropertyMetadata)new PropertyMetadata<IImageTransformation, ITransformationParam>(
				ImageTransformation.TransformationParamPropertyString, null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false));
			properties.Add(ImageTransformation.CPPPropertyString, (IPropertyMetadata)new PropertyMetadata<IImageTransformation, List<IControlPointPair>>(
				ImageTransformation.CPPPropertyString, null, CheckedConstraints<List<IControlPointPair>>.Empty, EnforcedConstraints<List<IControlPointPair>>.Empty, false));
			
			return properties;
		}
		
		/// <summary>Initializes a new instance of the <see cref="ImageTransformationMetadata"/> type.</summary>
		public ImageTransformationMetadata()
		{
		}
	}
}
