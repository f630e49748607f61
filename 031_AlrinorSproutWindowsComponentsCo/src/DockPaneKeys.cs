namespace Alrinor.Sprout.Windows.Components.Contracts
{
    using System.Linq;

    /// <summary>
    /// Contains the keys used to identify panes.
    /// </summary>
    public static class DockPaneKeys
    {
        /// <summary>
        /// The key for the audit log pane.
        /// </summary>
        public const string AuditLogPaneKey = "AuditLogPaneKey";
        
        /// <summary>
        /// The key for the bim manager.
        /// </summary>
        public const string BimManagerPaneKey = "BimManagerPaneKey";

        /// <summary>
        /// The clip and save map pane key.
        /// </summary>
        public const string ClipAndSaveKey = "ClipAndSavePane";

        /// <summary>
        /// The key for the COGO pane
        /// </summary>
        public const string CogoPaneKey = "CogoPane";

        /// <summary>
        /// The reduce scans pane key.
        /// </summary>
        public const string ReduceScansPaneKey = "ReduceScansPaneKey";

        /// <summary>
        /// The clip point cloud tool pane key.
        /// </summary>
        public const string ClipPointCloudPaneKey = "ClipPointCloudPane";

        /// <summary>
        /// Pane keys for the copy from cad settings tool.
        /// </summary>
        public const string CopyFromCadSettingsKey = "CopyFromCadSettingsPane";

        /// <summary>
        /// The key for the create contour tool pane.
        /// </summary>
        public const string CreateContourPaneKey = "CreateContourWindow";

        /// <summary>
        /// The key for the create cscs field file tool pane.
        /// </summary>
        public const string CreateCscsFieldFilePaneKey = "CreateCscsFieldFileWindow";

        /// <summary>
        /// The key for the create geoid field file tool pane.
        /// </summary>
        public const string CreateGeoidFieldFilePaneKey = "CreateGeoidFieldFileWindow";

        /// <summary>
        /// The key for create object pane.
        /// </summary>
        public const string CreateObjectPaneKey = "CreateObjectPane";

        /// <summary>
        /// The key for the coordinate system manager's property grid area
        /// </summary>
        public const string CsysMgrPropertyGrid = "CsysMgrPropertyGrid";

        /// <summary>
        /// The document pane key.
        /// </summary>
        public const string DocumentHostPaneKey = "DocumentHostPane";

        /// <summary>
        /// The key for the attribute data pane.
        /// </summary>
        public const string DataAttributeTablePaneKey = "DataAttributeTablePaneKey";

        /// <summary>
        /// The key for the GNSS Antenna Manager tool pane.
        /// </summary>
        public const string GNSSAntennaMnagerToolPaneKey = "GNSSAntennaMnagerToolPaneKey";

        /// <summary>
        /// The GNSS chart pane key.
        /// </summary>
        public const string GNSSChartPaneKey = "GNSSChartPaneKey";

        /// <summary>
        /// The key for the iage group viewer pane.
        /// </summary>
        public const string ImageGroupViewerPaneKey = "ImageGroupViewer";

        /// <summary>
        /// The key for the image viewer pane.
        /// </summary>
        public const string ImageViewerPaneKey = "ImageViewer";

        /// <summary>
        /// The key for the infrastructure manager pane.
        /// </summary>
        public const string InfrastructureManagerPaneKey = "InfrastructureManagerPaneKey";

        /// <summary>
        /// The inspector pane key.
        /// </summary>
        public const string InspectorPaneKey = "InspectorPane";

        /// <summary>
        /// The layer manager pane key.
        /// </summary>
        public const string LayerManagerPaneKey = "LayerManagerPaneKey";

        /// <summary>
        /// The navigator window key.
        /// </summary>
        public const string NavigatorPaneKey = "NavigatorPane";

        /// <summary>
        /// The key for the coordinate system manager's predefined properties
        /// </summary>
        public const string PredefinedPropertyGrid = "PredefinedPropertyGrid";
       
        /// <summary>
        /// The key for the project coordinates pane
        /// </summary>
        public const string ProjectCoordinatesPaneKey = "ProjectCoordinatesPane";

        /// <summary>
        /// The key for the CAD settings pane
        /// </summary>
        public const string CADSettingsPaneKey = "CADSettingsPane";
        
        /// <summary>
        /// The key for the infinity property grid
        /// </summary>
        public const string PropertyGridPaneKey = "PropertyGridPane";

        /// <summary>
        /// The rename tool pane keys.
        /// </summary>
        public const string RenameToolPaneKey = "RenameToolPane";

        /// <summary>
        /// The report pane key.
        /// </summary>
        public const string ReportPaneKey = "ReportPaneKey";

        /// <summary>
        /// The key for task manager view.
        /// </summary>
        public const string TaskManagerMainViewPaneKey = "TaskManagerMainViewPaneKey";

        /// <summary>
        /// The key for task main view.
        /// </summary>
        public const string TelematicsMainViewPaneKey = "TelematicsMainViewPaneKey";

        /// <summary>
        /// The time series point chart pane key.
        /// </summary>
        public const string TimeSeriesPointChartPaneKey = "TimeSeriesPointChartPaneKey";

        /// <summary>
        /// The volume pane key.
        /// </summary>
        public const string VolumePaneKey = "VolumePane";

        /// <summary>
        /// The walkthorugh creator pane key.
        /// </summary>
        public const string WalkthroughCreatorPaneKey = "WalkthroughCreatorPaneKey";

        /// <summary>
        /// The key for the web feature service manager pane.
        /// </summary>
        public const string WebFeatureServiceManagerPaneKey = "WebFeatureServiceManagerPaneKey";

        /// <summary>
        /// The key for the web service feature info pane.
        /// </summary>
        public const string WebServiceFeatureInfoPaneKey = "WebServiceFeatureInfoPaneKey";
    }
}
