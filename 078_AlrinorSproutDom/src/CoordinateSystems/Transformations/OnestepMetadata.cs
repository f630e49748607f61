using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;

using Alrinor.Sprout.Utility;


namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
	/// <summary>
	/// Generated Metadata for Dom Types
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class OnestepMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static readonly EqualsBuilder<IOnestep> EqualsBuilder;

		static OnestepMetadata()
		{
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
			EqualsBuilder = new EqualsBuilder<IOnestep>().Include(a => a.PositionTransformation).Include(a => a.HeightTransformation).Include(a => a.HeightKind).Include(a => a.Projection).Include(a => a.OriginalProjectionName).Compile();
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(Onestep); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IOnestep); }
		}

		public static bool AreEqual(IOnestep a, IOnestep b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b) && TransformationParamMetadata.AreEqual(a, b);
		}

		public override bool AreInterfaceEqual(Object a, Object b)
		{
			return AreEqual(a as IOnestep, b as IOnestep);
		}

		#region CreateProperties
		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			Dictionary<string, IPropertyMetadata> properties = new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(new[] { typeof(ITransformationParam) }))
			{
				{ "PositionTransformation", new PropertyMetadata<IOnestep, ITransformationParam>("PositionTransformation", null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
				{ "HeightTransformation", new PropertyMetadata<IOnestep, ITransformationParam>("HeightTransformation", null, CheckedConstraints<ITransformationParam>.Empty, EnforcedConstraints<ITransformationParam>.Empty, false) },
				{ "HeightKind", new PropertyMetadata<IOnestep, HeightKind>("HeightKind", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
				{ "Projection", new PropertyMetadata<IOnestep, IProjectionParam>("Projection", null, CheckedConstraints<IProjectionParam>.Empty, EnforcedConstraints<IProjectionParam>.Empty, false) },
				{ "OriginalProjectionName", new PropertyMetadata<IOnestep, string>("OriginalProjectionName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, false) }
			};
			return properties;
		}
		#endregion
	}
}
