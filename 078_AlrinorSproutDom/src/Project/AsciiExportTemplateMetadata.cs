using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Dom.Project
{
	/// <summary>
	///  Class <see cref="AsciiExportTemplateMetadata"/>
	/// </summary>
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class AsciiExportTemplateMetadata : MetadataObject
	{
		private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		private static readonly EqualsBuilder<IAsciiExportTemplate> EqualsBuilder =
			new EqualsBuilder<IAsciiExportTemplate>()
				.Include(p => p.ExportCultureName)
				.Include(p => p.ExportHeader)
				.Include(p => p.SpecialCodeDelimiter)
				.Include(p => p.SpecialCodeExpression)
				.Include(p => p.UseExtraSpecialCodeStartOfLineIdentifier)
				.Include(p => p.ExportFreeCodes)
				.Include(p => p.LinearPrecision)
				.Include(p => p.LatLongPrecision)
				.Include(p => p.TimePrecision)
				.Include(p => p.DefaultFileExtension)
				.Compile();

		/// <summary>
		/// Gets the properties
		/// </summary>
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return properties.Value;
			}
		}

		/// <summary>
		/// Gets the dom type
		/// </summary>
		public override Type DomType
		{
			get
			{
				return typeof(AsciiExportTemplate);
			}
		}

		/// <summary>
		/// Gets the interface type
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IAsciiExportTemplate);
			}
		}

		/// <summary>
		/// Returns True if the two given objects are equal by comparing their properies
		/// </summary>
		public static bool AreEqual(IAsciiExportTemplate a, IAsciiExportTemplate b)
		{
			if (!EqualsBuilder.AreInterfaceEqual(a, b))
			{
				return false;
			}
			return AsciiTemplateMetadata.AreEqual(a, b);
		}

		/// <inheritdoc/>
		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IAsciiExportTemplate, b as IAsciiExportTemplate);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>(TypeMetadataProvider.Instance.GetMergedProperties(typeof(AsciiTemplateMetadata))){
				{ "RecordDelimiter", new PropertyMetadata<IAsciiExportTemplate, List<string>>("RecordDelimiter", null, CheckedConstraints<List<string>>.Empty, EnforcedConstraints<List<string>>.Empty, setProtected: false)},
				{ "ExportCultureName", new PropertyMetadata<IAsciiExportTemplate, string>("ExportCultureName", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, setProtected: false)},
				{ "NewMeasurementCleanupIdentifier", new PropertyMetadata<IAsciiExportTemplate, List<string>>("NewMeasurementCleanupIdentifier", null, CheckedConstraints<List<string>>.Empty, EnforcedConstraints<List<string>>.Empty, setProtected: false)},
				{ "ExportHeader", new PropertyMetadata<IAsciiExportTemplate, bool>("ExportHeader", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, setProtected: false)},
				{ "SpecialCodeDelimiter", new PropertyMetadata<IAsciiExportTemplate, string>("SpecialCodeDelimiter", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, setProtected: false)},
				{ "SpecialCodeExpression", new PropertyMetadata<IAsciiExportTemplate, string>("SpecialCodeExpression", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, setProtected: false)},
				{ "UseExtraSpecialCodeStartOfLineIdentifier", new PropertyMetadata<IAsciiExportTemplate, bool>("UseExtraSpecialCodeStartOfLineIdentifier", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, setProtected: false)},
				{ "ExportFreeCodes", new PropertyMetadata<IAsciiExportTemplate, bool>("ExportFreeCodes", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, setProtected: false)},
				{ "ExportPointRecords", new PropertyMetadata<IAsciiExportTemplate, List<string>>("ExportPointRecords", null, CheckedConstraints<List<string>>.Empty, EnforcedConstraints<List<string>>.Empty, setProtected: false)},
				{ "PointRoles", new PropertyMetadata<IAsciiExportTemplate, List<PointRole>>("PointRoles", null, CheckedConstraints<List<PointRole>>.Empty, EnforcedConstraints<List<PointRole>>.Empty, setProtected: false)},
				{ "LinearPrecision", new PropertyMetadata<IAsciiExportTemplate, int>("LinearPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, setProtected: false)},
				{ "LatLongPrecision", new PropertyMetadata<IAsciiExportTemplate, int>("LatLongPrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, setProtected: false)},
				{ "TimePrecision", new PropertyMetadata<IAsciiExportTemplate, int>("TimePrecision", null, CheckedConstraints<int>.Empty, EnforcedConstraints<int>.Empty, setProtected: false)},
				{ "DefaultFileExtension", new PropertyMetadata<IAsciiExportTemplate, string>("DefaultFileExtension", null, CheckedConstraints<string>.Empty, EnforcedConstraints<string>.Empty, setProtected: false)}
			};
		}
	}
}
