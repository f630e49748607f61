using System;

namespace Alrinor.Sprout.Telemetry.Contracts
{
  /// <summary>
  /// Provides the feature information that will be used for telemetry.
  /// </summary>
  /// <category>proprietary</category>
  public static class Feature
  {
    /// <summary>
    /// Provides application command information. 
    /// </summary>
    /// <category>proprietary</category>
    public static class ApplicationCommand
    {
      /// <summary>
      /// Application command category. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "ApplicationCommand";
      /// <summary>
      /// Application command id. 
      /// </summary>
      public const string CommandId = "CommandId";
      /// <summary>
      /// Execute Command is represent the previous Command id. 
      /// </summary>
      public const string ExecuteCommand = "ExecuteCommand";
      /// <summary>
      /// Command parameter. 
      /// </summary>
      public const string CommandParameter = "CommandParameter";
    }

    /// <summary>
    /// Data.
    /// </summary>
    public static class Data
    {
      /// <summary>
      /// Data category 
      /// </summary>
       /// <category>proprietary</category>
      public const string Category = "Data";

      /// <summary>
      /// Feature for Failed Export for the data. 
      /// </summary>
      /// <category>proprietary</category>
      public const string FailedExport = "FailedExport";


      /// <summary>
      ///  Feature for Failed Import for the data.
      /// </summary>
      /// <category>proprietary</category>
      public const string FailedImport = "FailedImport";

      /// <summary>
      /// Feature for Format. associate with FileFormat.
      /// </summary>
      /// <category>proprietary</category>
      public const string Format = "Format";

      /// <summary>
      /// Feature for  FormatVersion. 
      /// </summary>
      /// <category>proprietary</category>
      public const string FormatVersion = "FormatVersion";

      /// <summary>
      /// Feature for FileName. 
      /// </summary>
      /// <category>proprietary</category>
      public const string FileName = "FileName";

    }

    /// <summary>
    /// Provides General Feature Information. 
    /// </summary>
    /// <category>proprietary</category>
    public static class General
    {
      /// <summary>
      /// General Feature category. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "General";

      /// <summary>
      /// System Info Feature.
      /// </summary>
      /// <category>proprietary</category>
      public const string SystemInfo = "SystemInfo";
      /// <summary>
      /// Open GoogleEarth Feature.
      /// </summary>
      /// <category>proprietary</category>
      public const string OpenGoogleEarth = "OpenGoogleEarth";
      /// <summary>
      /// Application Culture Feature.
      /// </summary>
      /// <category>proprietary</category>
      public const string ApplicationCulture = "ApplicationCulture";
      /// <summary>
      /// Graphics Adapter Feature for VirtualCAD.
      /// </summary>
      /// <category>proprietary</category>
      public const string GraphicsAdapter = "GraphicsAdapter";
      /// <summary>
      /// Supported DirectX version.
      /// </summary>
      /// <category>proprietary</category>
      public const string SupportedDirectXVersion = "SupportedDirectXVersion";
      /// <summary>
      /// System Type is Laptop, Desktop, product or virtual.
      /// </summary>
      /// <category>proprietary</category>
      public const string SystemType = "SystemType";
      /// <summary>
      /// Machine Id.
      /// </summary>
      /// <category>proprietary</category>
      public const string MachineId = "MachineId";
      /// <summary>
      /// CPU information.
      /// </summary>
      /// <category>proprietary</category>
      public const string CpuInfo = "CpuInfo";

      /// <summary>
      /// Total Physical Memory. 
      /// </summary>
      /// <category>proprietary</category>
      public const string TotalPhysicalMemory = "TotalPhysicalMemory";

      /// <summary>
      /// License Information.
      /// </summary>
      /// <category>proprietary</category>
      public const string LicenseInformation = "LicenseInformation";
    }

    /// <summary>
    /// Provides Help Feature information. 
    /// </summary>
    /// <category>proprietary</category>
    public static class Help
    {
      /// <summary>
      /// Help feature category.
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "Help";
      /// <summary>
      /// Help topic. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Topic = "Topic";
      /// <summary>
      /// Open Help. 
      /// </summary>
      /// <category>proprietary</category>
      public const string OpenHelp = "OpenHelp";
    }

    /// <summary>
    ///  Provides Job Result Feature information.
    /// </summary>
    /// <category>proprietary</category>
    public static class JobResult
    {
      /// <summary>
      /// Asset Id. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AssetId = "AssetId";
      /// <summary>
      /// Job result feature category. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "JobResult";
      /// <summary>
      /// Job Result Feature Elapsed . 
      /// </summary>
      /// <category>proprietary</category>
      public const string Elapsed = "Elapsed"; 
      /// <summary>
      /// Job identification number. 
      /// </summary>
      /// <category>proprietary</category>
      public const string JobId = "JobId";
      
      /// <summary>
      /// Job state: New, Queued, Working, Succeeded, Failed. 
      /// </summary>
      public const string State = "State";
      /// <summary>
      /// Status changed.
      /// </summary>
      /// <category>proprietary</category>
      public const string StatusChanged = "StatusChanged";
    
    }

    /// <summary>
    /// Provides License Feature Feature Information.  
    /// </summary>
    /// <category>proprietary</category>
    public static class License
    {
      /// <summary>
      /// License Feature category. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "License";
      /// <summary>
      /// License Overview. 
      /// </summary>
      /// <category>proprietary</category>
      public const string LicenseOverview = "LicenseOverview";
      /// <summary>
      /// License Entitlement Id. 
      /// </summary>
      /// <category>proprietary</category>
      public const string EntitlementId = "EntitlementId";
      /// <summary>
      /// Maintenance final end date. 
      /// </summary>
      /// <category>proprietary</category>
      public const string MaintenanceEndDate = "MaintenanceEndDate";
      /// <summary>
      /// Is Maintenance active. 
      /// </summary>
      /// <category>proprietary</category>
      public const string IsMaintenanceActive = "IsMaintenanceActive";
      /// <summary>
      /// License expiration date.
      /// </summary>
      /// <category>proprietary</category>
      public const string ExpirationDate = "ExpirationDate";
      /// <summary>
      /// License defined date. 
      /// </summary>
      /// <category>proprietary</category>
      public const string DefinedDate = "DefinedDate";
      /// <summary>
      /// License Model. 
      /// </summary>
      /// <category>proprietary</category>
      public const string LicenseModel = "LicenseModel";
      /// <summary>
      /// License type.
      /// </summary>
      /// <category>proprietary</category>
      public const string LicenseType = "LicenseType";
      /// <summary>
      /// License product. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Product = "Product";
      /// <summary>
      ///  License kind 
      /// </summary>
      /// <category>proprietary</category>
      public const string LicenseKind = "LicenseKind";

      /// <summary>
      /// Estimated Usable time for upgrade
      /// </summary>
      /// <category>proprietary</category>
      public const string EstimatedMaintenanceDays = "EstimatedMaintenanceDays";

      /// <summary>
      /// Estimated Usable Year for upgrade. 
      /// </summary>
      /// <category>proprietary</category>
      public const string EstimatedMaintenanceYears = "EstimatedMaintenanceYears";
    }

   

    /// <summary>
    /// Provides  Operational Feature information.  
    /// </summary>   
    /// <category>proprietary</category>
    public static class Operation
    {
      /// <summary>
      /// The operation feature category. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "Operation";
      /// <summary>
      /// Status of operation.
      /// </summary>
      /// <category>proprietary</category>
      public const string Status = "Status";
      /// <summary>
      /// Status succeeded.
      /// </summary>
      /// <category>proprietary</category>
      public const string StatusSucceeded = "Succeeded";
      /// <summary>
      /// Status failed. 
      /// </summary>
      /// <category>proprietary</category>
      public const string StatusFailed = "Failed";
      /// <summary>
      /// Mode.
      /// </summary>
      /// <category>proprietary</category>
      public const string Mode = "Mode";
      /// <summary>
      /// Operation name. 
      /// </summary>
      /// <category>proprietary</category>
      public const string OperationName = "OperationName";
      /// <summary>
      /// Entity type. 
      /// </summary>
      /// <category>proprietary</category>
      public const string EntityType = "EntityType";
      /// <summary>
      /// Audit log entry kind. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AuditLogEntryKind = "AuditLogEntryKind";
      /// <summary>
      /// Inner entity types. 
      /// </summary>
      /// <category>proprietary</category>
      public const string InnerEntityTypes = "InnerEntityTypes";
      /// <summary>
      /// Entity label.
      /// </summary>
      /// <category>proprietary</category>
      public const string EntityLabel = "EntityLabel";
      /// <summary>
      /// Inner entity labels.
      /// </summary>
      /// <category>proprietary</category>
      public const string InnerEntityLabels = "InnerEntityLabels";
      /// <summary>
      /// Inner operation count. 
      /// </summary>
      /// <category>proprietary</category>
      public const string InnerOperationCount = "InnerOperationCount";
      /// <summary>
      /// Inner operation name. 
      /// </summary>
      /// <category>proprietary</category>
      public const string InnerOperationNames = "InnerOperationNames";
      /// <summary>
      /// Modified properties.
      /// </summary>
      /// <category>proprietary</category>
      public const string ModifiedProperties = "ModifiedProperties";
      /// <summary>
      /// Settings key. 
      /// </summary>
      /// <category>proprietary</category>
      public const string SettingsKey = "SettingsKey";
      /// <summary>
      /// Operation type. 
      /// </summary>
      /// <category>proprietary</category>
      public const string OperationType = "OperationType";
      /// <summary>
      /// Modify settings operation type. 
      /// </summary>
      /// <category>proprietary</category>
      public const string OperationTypeModifySettings = "ModifySettings";
      /// <summary>
      /// Modified entity count.
      /// </summary>
      /// <category>proprietary</category>
      public const string ModifiedEntityCount = "ModifiedEntityCount";
      /// <summary>
      /// New entity count.
      /// </summary>
      /// <category>proprietary</category>
      public const string NewEntityCount = "NewEntityCount";
      /// <summary>
      /// Removed entity count.
      /// </summary>
      /// <category>proprietary</category>
      public const string RemovedEntityCount = "RemovedEntityCount";
      /// <summary>
      /// Operation finished. 
      /// </summary>
      /// <category>proprietary</category>
      public const string OperationFinished = "OperationFinished";


  
    }

    /// <summary>
    /// Reporting.
    /// </summary>
    public static class Reporting
    {
      /// <summary>
      /// Reporting category.
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "Reporting";
      /// <summary>
      /// Change Report Header.
      /// </summary>
      /// <category>proprietary</category>
      public const string ChangeReportHeader = "ChangeReportHeader";
      /// <summary>
      /// Generate Report.
      /// </summary>
      /// <category>proprietary</category>
      public const string GenerateReport = "GenerateReport";
      /// <summary>
      /// Save Report.
      /// </summary>
      /// <category>proprietary</category>
      public const string SaveReport = "SaveReport";
      /// <summary>
      /// Save Format.
      /// </summary>
      /// <category>proprietary</category>
      public const string SaveFormat = "SaveFormat";
      /// <summary>
      /// Report Name.
      /// </summary>
      /// <category>proprietary</category>
      public const string ReportName = "ReportName";
      /// <summary>
      /// Report Template.
      /// </summary>
      /// <category>proprietary</category>
      public const string ReportTemplate = "ReportTemplate";
      
    
    }

    /// <summary>
    /// Provides Service Feature information.   
    /// </summary>    
    /// <category>proprietary</category>
    public static class Services
    {
     /// <summary>
     /// ESRI  Map Service property. 
     /// </summary>
     /// <category>proprietary</category>
      public const string ArcGisOnline = "ArcGISOnline";
      /// <summary>
      /// Asset Proxy Service. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AssetsProxy = "AssetsProxy";
      /// <summary>
      /// Autodesk BIM360 related. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AutoDeskBim360 = "AutoDeskBim360";
      /// <summary>
      /// Service BaseUri. 
      /// </summary>
      /// <category>proprietary</category>
      public const string BaseUri = "BaseUri";
      /// <summary>
      /// Bentley WSG related.
      /// </summary>
      /// <category>proprietary</category>
      public const string BentleyWSG = "BentleyWSG";
      /// <summary>
      /// Bricsys related. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Bricsys = "Bricsys";      
      /// <summary>
      /// Service feature category.
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "Services";
      /// <summary>
      /// Service Client version. 
      /// </summary>
      /// <category>proprietary</category>
      public const string ClientVersion = "ClientVersion";
      /// <summary>
      /// Service download features information. 
      /// </summary>
      /// <category>proprietary</category>
      public const string DownloadFeatures = "DownloadFeatures";
      /// <summary>
      /// Service Event.
      /// </summary>
      /// <category>proprietary</category>
      public const string Event = "Event";
      /// <summary>
      /// Service GetFeatureInfo.
      /// </summary>
      /// <category>proprietary</category>
      public const string GetFeatureInfo = "GetFeatureInfo";
      /// <summary>
      /// Remote Hx IP.
      /// </summary>
      /// <category>proprietary</category>
      public const string HxIP = "HxIP";      
      /// <summary>
      /// Service JetStream. 
      /// </summary>
      /// <category>proprietary</category>
      public const string JetStream = "JetStream";
      /// <summary>
      /// Service Layer Name. 
      /// </summary>
      /// <category>proprietary</category>
      public const string LayerName = "LayerName";
      /// <summary>
      /// Service AlrinorConX related.
      /// </summary>
      /// <category>proprietary</category>
      public const string AlrinorConX = "AlrinorConX";
      /// <summary>
      /// Service AlrinorExchange related.
      /// </summary>
      /// <category>proprietary</category>
      public const string AlrinorExchange = "AlrinorExchange";
      /// <summary>
      /// Service AlrinorXpos related. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AlrinorXpos = "AlrinorXpos";
      /// <summary>
      /// Service Localisation. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Localisation = "Localisation";
      /// <summary>
      /// Service Login. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Login = "Login";
      /// <summary>
      /// Service Log in status.
      /// </summary>
      /// <category>proprietary</category>
      public const string LoginStatus = "Login_Status";
      /// <summary>
      /// Service Log out. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Logout = "Logout";
      /// <summary>
      /// Service Map.
      /// </summary>
      /// <category>proprietary</category>
      public const string MapService = "MapService";
      /// <summary>
      /// Service Map Name. 
      /// </summary>
      /// <category>proprietary</category>
      public const string MapServiceName = "MapServiceName";
      /// <summary>
      /// Service Map Type. 
      /// </summary>
      /// <category>proprietary</category>
      public const string MapServiceType = "MapServiceType";
      /// <summary>
      /// Service Map URL. 
      /// </summary>
      /// <category>proprietary</category>
      public const string MapServiceUrl = "MapServiceUrl";
      /// <summary>
      /// Service Procore related. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Procore = "Procore";      
      /// <summary>
      /// Service Refresh tile source. 
      /// </summary>
      /// <category>proprietary</category>
      public const string RefreshTileSource = "RefreshTileSource";
      /// <summary>
      /// Service Request duration. 
      /// </summary>
      /// <category>proprietary</category>
      public const string RequestDuration = "RequestDuration";
      /// <summary>
      /// Service Request operation name.
      /// </summary>
      /// <category>proprietary</category>
      public const string RequestOperationName = "RequestOperationName";
      /// <summary>
      /// Service Request operation out come. 
      /// </summary>
      /// <category>proprietary</category>
      public const string RequestOperationOutcome = "RequestOperationOutCome";      
      /// <summary>
      /// Service Server version.
      /// </summary>
      /// <category>proprietary</category>
      public const string ServerVersion = "ServerVersion";
      /// <summary>
      /// Service Kind.  
      /// </summary>
      /// <category>proprietary</category>
      public const string ServiceKind = "Kind";
      /// <summary>
      /// Service name. 
      /// </summary>
      /// <category>proprietary</category>
      public const string ServiceName = "Name";
      /// <summary>
      /// Service Failed. 
      /// </summary>
      /// <category>proprietary</category>
      public const string StatusFailed = "Failed";
      /// <summary>
      /// Service Succeeded. 
      /// </summary>
      /// <category>proprietary</category>
      public const string StatusSucceeded = "Succeeded";     
      /// <summary>
      /// Service Url. 
      /// </summary>
      /// <category>proprietary</category>
      public const string Url = "Url";

      /// <summary>
      /// GNSSData Repository services. 
      /// </summary>
      /// <category>proprietary</category>
      public static class GnssDataRepository
      {
        /// <summary>
        ///  Category. 
        /// </summary>
        /// <category>proprietary</category>
        public const string Category = "GNSSDataRepositoryService";

        /// <summary>
        /// Get Navigation Data Urls. 
        /// </summary>
        public const string GetNavigationDataUrls = "GetNavigationDataUrls";

        /// <summary>
        /// Get Observation Data Urls
        /// </summary>
        public const string GetObservationsDataUrls = "GetObservationsDataUrls";

        /// <summary>
        /// Get Precise Ephemeris Data Urls
        /// </summary>
        public const string GetPreciseEphemerisDataUrls = "GetPreciseEphemerisDataUrls";
      }

      /// <summary>
      /// GNSS Reference Station Repository Service.
      /// </summary>
      public static class GnssReferenceStationRepository
      {
        /// <summary>
        /// Category.
        /// </summary>
        public const string Category = "GNSSReferenceStationRepositoryService";

        /// <summary>
        /// Get Nearest Stations.
        /// </summary>
        public const string GetNearestStations = "GetNearestStations";

        /// <summary>
        /// Get Stations.
        /// </summary>
        public const string GetStations = "GetStations";
      }

      /// <summary>
      /// Provides Localisation Tool Service Feature information. 
      /// </summary>       
      /// <category>proprietary</category>
      public static class LocalisationTool
      {
        /// <summary>
        /// Action. 
        /// </summary>
        public const string Action = "Action";
        /// <summary>
        /// Data Format. 
        /// </summary>
        public const string DataFormat = "DataFormat";
        /// <summary>
        /// Download.
        /// </summary>
        public const string Download = "Download";
        /// <summary>
        /// Localisation tool id. 
        /// </summary>
        public const string Id = "Id";
        /// <summary>
        /// Localisation tool name.
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// Open Tool.
        /// </summary>
        public const string OpenTool = "OpenTool";
        /// <summary>
        /// Localisation tool size.
        /// </summary>
        public const string Size = "Size";
      }
    }

    /// <summary>
    ///  Provides Settings Feature Information.    
    /// </summary>    
    /// <category>proprietary</category>
    public static class Settings
    {
      /// <summary>
      /// Settings feature category.
      /// </summary>
      /// <category>proprietary</category>
      public const string Category = "Settings";
      /// <summary>
      /// Settings feature Analytics.
      /// </summary>
      /// <category>proprietary</category>
      public const string Analytics = "Analytics";
      /// <summary>
      /// Settings Feature Analytics Accepted. 
      /// </summary>
      /// <category>proprietary</category>
      public const string AnalyticsAccepted = "AnalyticsAccepted";
    }
  }
}
