using System;
using System.Collections.Generic;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;

namespace Alrinor.Sprout.Dom
{
   [Serializable]
   [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
   public sealed class AuditLogEntryMetadata : MetadataObject
   {
      public static class AuditLogEntryKind
      {
         public const string Unknown = "";
      }
      public static class ArchiveAuditLogEntryKind
      {
         public const string Export = "Export";
         public const string Report = "Report";
      }
      public static class ArchiveAuditLogProperties
      {
         public const string Label = "Label";
         public const string ExportResult = "ExportResult";
         public const string ExportResults = "ExportResults";
         public const string ReportResult = "ReportResult";
      }
      public static class OperationAuditLogEntryKind
      {
         public const string AddSurfaceConstraint = "AddSurfaceConstraint";
         public const string BundleAdjustment = "BundleAdjustment";
         public const string ChangeLevelLineFlags = "ChangeLevelLineFlags";
         public const string ChangeMeasurementFlags = "ChangeMeasurementFlags";
         public const string ChangePointRole = "ChangePointRole";
         public const string CleanCoordinateSystems = "CleanCoordinateSystems";
         public const string CleanDataSources = "CleanDataSources";
         public const string CleanScan = "CleanScan";
         public const string CleanScanGroup = "CleanScanGroup";
         public const string ClearAdjustmentNetworkResult = "ClearAdjustmentNetworkResult";
         public const string ClearGNSSProcessingResult = "ClearGNSSProcessingResult";
         public const string ClearMvsProcessingResult = "ClearMvsProcessingResult";
         public const string ComputeAdjustmentLoops = "ComputeAdjustmentLoops";
         public const string ComputeAdjustmentNetwork = "ComputeAdjustmentNetwork";
         public const string ComputeAdjustmentPreAnalysis = "ComputeAdjustmentPreAnalysis";
         public const string CopyEntity = "CopyEntity";
         public const string CreateComparisonMap = "CreateComparisonMap";
         public const string CreateContour = "CreateContour";
         public const string CreateCutFillMap = "CreateCutFillMap";
         public const string CreateEntity = "CreateEntity";
         public const string CreateGeoreferencedImage = "CreateGeoreferencedImage";
         public const string CreateImage = "CreateImage";
         public const string CreateImageGroup = "CreateImageGroup";
         public const string CreateOrthophoto = "CreateOrthophoto";
         public const string CreateRoadElementSurface = "CreateRoadElementSurface";
         public const string CreateSurface = "CreateSurface";
         public const string CreateTPSTraverseApplication = "CreateTPSTraverseApplication";
         public const string CreateTimeSeriesPointResult = "CreateTimeSeriesPointResult";
         public const string DeleteContour = "DeleteContour";
         public const string DeleteEntity = "DeleteEntity";
         public const string DenseReconstruction = "DenseReconstruction";
         public const string ExplodeScan = "ExplodeScan";
         public const string ExtractBaselinesFromGNSSChain = "ExtractBaselinesFromGNSSChain";
         public const string ExtractComparisonMapContours = "ExtractComparisonMapContours";
         public const string ExtractCutFillContours = "ExtractCutFillContours";
         public const string FilterDensePointCloud = "FilterDensePointCloud";
         public const string ImportData = "ImportData";
         public const string JoinLevelLine = "JoinLevelLine";
         public const string MergeImageGroup = "MergeImageGroup";
         public const string ModifyEntity = "ModifyEntity";
         public const string MoveEntity = "MoveEntity";
         public const string ProcessGNSSBaseline = "ProcessGNSSBaseline";
         public const string ReCalculateAveragedPoints = "ReCalculateAveragedPoints";
         public const string ReCalculateCogoApplications = "ReCalculateCogoApplications";
         public const string ReCalculateImagePoints = "ReCalculateImagePoints";
         public const string ReduceScan = "ReduceScan";
         public const string ReduceScanGroup = "ReduceScanGroup";
         public const string RemeshSurface = "RemeshSurface";
         public const string RemoveFromScan = "RemoveFromScan";
         public const string RemoveFromSurface = "RemoveFromSurface";
         public const string RemoveSurfaceConstraint = "RemoveSurfaceConstraint";
         public const string RemoveSurfaceVerticesOperation = "RemoveSurfaceVerticesOperation";
         public const string RenameEntities = "RenameEntities";
         public const string ResetLevelLine = "ResetLevelLine";
         public const string ReverseAlignmentDirection = "ReverseAlignmentDirection";
         public const string ReverseLevelLine = "ReverseLevelLine";
         public const string SetDataSourceCoordinateSystem = "ModifyDataSourceTransformationSet";
         public const string SetMasterCoordinateSystem = "ModifyMasterTransformationSet";
         public const string Sfm = "Sfm";
         public const string ShiftRotateScale = "ShiftRotateScale";
         public const string SplitLevelLine = "SplitLevelLine";
         public const string StoreAdjustmentNetworkResult = "StoreAdjustmentNetworkResult";
         public const string StoreGNSSProcessingResult = "StoreGNSSProcessingResult";
         public const string StoreMvsProcessingResult = "StoreMvsProcessingResult";
         public const string TextureScan = "TextureScan";
         public const string TrimSurfaceTrianglesOperation = "TrimSurfaceTrianglesOperation";
         public const string UpdateArcDimensionKind = "UpdateArcDimensionKind";        
      };
      public static class OperationAuditLogProperties
      {
         public const string DataSource = "DataSource";
         public const string DataSources = "DataSources";
         public const string EntitiesCreated = "EntitiesCreated";
         public const string EntityCreated = "EntityCreated";
         public const string EntityDeleted = "EntityDeleted";
         public const string EntityIdentifiers = "EntityIdentifiers";
         public const string EntityModified = "EntityModified";      
         public const string EntityModifiedProperties = "EntityModifiedProperties";
         public const string PointCloudExclusionFrustum = "PointCloudExclusionFrustum";
      };
      static Lazy<IDictionary<string,IPropertyMetadata>> properties = new Lazy<IDictionary<string,IPropertyMetadata>>(CreateProperties);
      override public IDictionary<string,IPropertyMetadata> Properties => properties.Value;
      override public Type DomType => typeof(AuditLogEntry);
      override public Type InterfaceType => typeof(IAuditLogEntry);
      private static Dictionary<string,IPropertyMetadata> CreateProperties()
      {
         var properties = new Dictionary<string,IPropertyMetadata>()
         {
            {"AuditLogEntryKind", new PropertyMetadata<IAuditLogEntry,string>("AuditLogEntryKind", null, new Alrinor.Sprout.Model.Constraints.CheckedConstraints<string>(new ICheckableConstraint<string>[] { new Alrinor.Sprout.Model.Constraints.NotNullConstraint() }), Alrinor.Sprout.Model.Constraints.EnforcedConstraints<string>.Empty, false)},
            {"Created", new PropertyMetadata<IAuditLogEntry,System.DateTime>("Created", new Alrinor.Sprout.Model.Measures.DateTime(DateTimeFormat.dateAndTime), Alrinor.Sprout.Model.Constraints.CheckedConstraints<System.DateTime>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<System.DateTime>.Empty, false)},
            {"Properties", new PropertyMetadata<IAuditLogEntry,IDictionary<string,object>>("Properties", null, Alrinor.Sprout.Model.Constraints.CheckedConstraints<IDictionary<string,object>>.Empty, Alrinor.Sprout.Model.Constraints.EnforcedConstraints<IDictionary<string,object>>.Empty, false)},
         };
         return properties;
      }
      private static Alrinor.Sprout.Utility.EqualsBuilder<IAuditLogEntry> EqualsBuilder = new Alrinor.Sprout.Utility.EqualsBuilder<IAuditLogEntry>().Include(entry => entry.AuditLogEntryKind).Include(entry => entry.Created).Compile();
      public static bool AreEqual(IAuditLogEntry a, IAuditLogEntry b) => EqualsBuilder.AreInterfaceEqual(a, b);
      override public bool AreInterfaceEqual(object a, object b) => AreEqual(a as IAuditLogEntry, b as IAuditLogEntry);
   }
}
