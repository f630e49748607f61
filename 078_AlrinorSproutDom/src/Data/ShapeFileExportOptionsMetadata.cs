using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Data
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class ShapeFileExportOptionsMetadata : MetadataObject
	{
		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get
			{
				return ShapeFileExportOptionsMetadata.properties.Value;
			}
		}

		public override Type DomType
		{
			get
			{
				return typeof(ShapeFileExportOptions);
			}
		}

		public override Type InterfaceType
		{
			get
			{
				return typeof(IShapeFileExportOptions);
			}
		}

		public ShapeFileExportOptionsMetadata()
		{
		}

		public static bool AreEqual(IShapeFileExportOptions a, IShapeFileExportOptions b)
		{
			return ShapeFileExportOptionsMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return ShapeFileExportOptionsMetadata.AreEqual(a as IShapeFileExportOptions, b as IShapeFileExportOptions);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			return new Dictionary<string, IPropertyMetadata>
			{
				{
					"DimensionKind",
					new PropertyMetadata<IShapeFileExportOptions, DimensionKind>("DimensionKind", null, CheckedConstraints<DimensionKind>.Empty, EnforcedConstraints<DimensionKind>.Empty, false)
				},
				{
					"IncludeLinesAreas",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreas", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasCode",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasCode", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasCodeDescription",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasCodeDescription", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasCodeGroup",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasCodeGroup", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasCodeAttributes",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasCodeAttributes", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasLength",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasLength", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasPointCount",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasPointCount", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludeLinesAreasDateTime",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludeLinesAreasDateTime", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePoints",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePoints", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCode",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCode", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCodeDescription",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCodeDescription", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCodeGroup",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCodeGroup", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCodeInformation",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCodeInformation", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCodeAttributes",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCodeAttributes", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsAnnotations",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsAnnotations", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsCoordinateQuality",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsCoordinateQuality", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsStandardDeviation",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsStandardDeviation", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				},
				{
					"IncludePointsDateTime",
					new PropertyMetadata<IShapeFileExportOptions, bool>("IncludePointsDateTime", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false)
				}
			};
		}

		private static Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(new Func<IDictionary<string, IPropertyMetadata>>(ShapeFileExportOptionsMetadata.CreateProperties));

		private static EqualsBuilder<IShapeFileExportOptions> EqualsBuilder = new EqualsBuilder<IShapeFileExportOptions>().Include<DimensionKind>((IShapeFileExportOptions x) => x.DimensionKind).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreas).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasCode).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasCodeDescription).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasCodeGroup).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasCodeAttributes).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasLength).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasPointCount).Include<bool>((IShapeFileExportOptions x) => x.IncludeLinesAreasDateTime).Include<bool>((IShapeFileExportOptions x) => x.IncludePoints).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCode).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCodeDescription).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCodeGroup).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCodeInformation).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCodeAttributes).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsAnnotations).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsCoordinateQuality).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsStandardDeviation).Include<bool>((IShapeFileExportOptions x) => x.IncludePointsDateTime).Compile();
	}
}
