using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom
{
	[Serializable]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public sealed class GenericSettingsMetadata : MetadataObject
	{
		private static Lazy<IDictionary<string, IPropertyMetadata>> properties;
		private static EqualsBuilder<IGenericSettings> EqualsBuilder;

		static GenericSettingsMetadata()
		{
			EqualsBuilder = new EqualsBuilder<IGenericSettings>()
				.Include<string>(settings => settings.Name)
				.Compile();
			properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
		}

		public override IDictionary<string, IPropertyMetadata> Properties
		{
			get { return properties.Value; }
		}

		public override Type DomType
		{
			get { return typeof(GenericSettings); }
		}

		public override Type InterfaceType
		{
			get { return typeof(IGenericSettings); }
		}

		public static bool AreEqual(IGenericSettings a, IGenericSettings b)
		{
			return EqualsBuilder.AreInterfaceEqual(a, b);
		}

		public override bool AreInterfaceEqual(object a, object b)
		{
			return AreEqual(a as IGenericSettings, b as IGenericSettings);
		}

		private static Dictionary<string, IPropertyMetadata> CreateProperties()
		{
			var result = new Dictionary<string, IPropertyMetadata>();
			result.Add("PropertyName1", new PropertyMetadata<IGenericSettings, string>(
				"PropertyName1",
				(MeasureBase)null,
				new CheckedConstraints<string>(new ICheckableConstraint<string>[] { new NotNullConstraint(), new NotEmptyConstraint() }),
				EnforcedConstraints<string>.Empty,
				false));
			result.Add("PropertyName2", new PropertyMetadata<IGenericSettings, IDictionary<string, object>>(
				"PropertyName2",
				(MeasureBase)null,
				CheckedConstraints<IDictionary<string, object>>.Empty,
				EnforcedConstraints<IDictionary<string, object>>.Empty,
				false));
			return result;
		}

	    public static class GenericSettingsKind
	    {
	        public const string UserSettings = "ApplicationSettings";
	        public const string ProjectSettings = "ProjectSettings";
	        public const string ProjectSettingsTemplate = "ProjectSettingsTemplate";
	        public const string ProjectSettingProposal = "ProjectSettingProposal";
	        public const string ReportSettings = "ReportSettings";
	        public const string InfrastructureSettings = "InfrastructureSettings";
	        public const string LocalizationTool = "LocalizationToolSettings";
	        public const string RenameToolSettings = "RenameToolSettings";
            public const string FeatureCodingSettings = "FeatureCodingSettings";
            public const string ExportDirectories = "ExportDirectories";
            public const string ImportDirectories = "ImportDirectories";
            public const string GNSSSettings = "GNSSSettings";
            public const string GNSSAntennaManagerSettings = "GNSSAntennaManagerSettings";
            public const string DownloadGNSSReferenceStationSettings = "DownloadGNSSReferenceStationSettings";

            public const string TPSSettings = "TPSSettings";
            public const string AdjustmentSettings = "AdjustmentSettings";
            public const string ImagingSettings = "ImagingSettings";
            public const string ClipConstraintsSettings = "ClipConstraintsSettings";
            public const string ServiceSettings = "ServiceSettings";

			public const string ShapeManagerSettings = "ShapeManagerSettings";
			public const string CoordinateSystemManagerSettings = "CoordinateSystemManagerSettings";

            public const string RoadSettings = "RoadSettings";
            public const string LevelSettings = "LevelSettings";
            public const string ImportExportSettings = "ImportExportSettings";
            public const string NotificationSettings = "NotificationSettings";

            public const string CADConversionSettings = "CADConversionSettings";
            public const string CogoSettings = "CogoSettings";
            public const string ComparisonMapSettings = "ComparisonMapSettings";
            public const string ContourSettings = "ContourSettings";
            public const string CutFillMapSettings = "CutFillMapSettings";
            public const string FileSystemTreeFavoritesSettingsPrefix = "FileSystemTree.Favorites";
            public const string FileSystemTreeRecentSettingsPrefix = "FileSystemTree.Recent";
            public const string GridConfigurationSettingsPrefix = "GridConfigurationComponent_1.1_";
            public const string MaintenanceSettings = "MaintenanceSettings";
            public const string MeshingSettings = "MeshingSettings";
            public const string PredefinedLayers = "PredefinedLayers";
            public const string StakeoutSettings = "StakeoutSettings";
        }
	}
}
