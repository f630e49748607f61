namespace Alrinor.Sprout.Windows.Components.Geospatial
{
    /// <summary>
    /// The names this part's views and view models share: geospatial service kinds and names, image keys, bound property names,
    /// layer ids, menu image and tooltip keys and pane ids.
    /// </summary>
    public static class Key
    {
        /// <summary>Service kinds (as the service view models store them: an XYZ tile service is stored as "tile") and the names of the predefined base maps.</summary>
        public static class Values
        {
            public const string WMS = "WMS";
            public const string WMTS = "WMTS";
            public const string WFS = "WFS";
            public const string OgcApiFeatures = "OGCAPIFeatures";
            public const string XYZTiles = "tile";
            public const string ArcGIS = "ArcGIS";
            public const string OpenStreetMap = "OpenStreetMap";
            public const string ArcGIS_GlobalImagery = "ArcGIS Global Imagery";
            public const string ArcGIS_Topographic = "ArcGIS Topographic";
            public const string NearMap = "NearMap";
            public const string BingMaps_Standard = "Bing Maps";
            public const string BingMaps_Aerial = "Bing Maps Aerial";
            public const string BingMaps_Hybrid = "Bing Maps Hybrid";
        }

        /// <summary>Image keys of the base map menu.</summary>
        public static class Images
        {
            public const string ArcGIS_32 = "RibbonTabHomeGroupBaseMapIcon32";
            public const string Layers = "BaseMapDefault";
            public const string OpenStreetMap = "BaseMapOpenStreetMapMapnik";
            public const string ArcGISGlobalImagery = "BaseMapEsriWorldImagery";
            public const string ArcGISTopographic = "BaseMapEsriWorldTopoMap";
            public const string NearMap = "BaseMapNearMap";
            public const string BingMaps = "BaseMapBingMaps";
            public const string BingMapsAerial = "BaseMapBingMapsAerial";
            public const string BingMapsHybrid = "BaseMapBingMapsHybrid";
            public const string XYZTiles = "BaseMapWebMapTileService";
            public const string Services = "BaseMapWebMapService";
        }

        /// <summary>Names of the bound properties the base map group raises changes for.</summary>
        public static class Properties
        {
            public const string CanToggleBasemap = "CanToggleBasemap";
            public const string DocumentContext = "DocumentContext";
            public const string ExportArcGISOnlineItems = "ExportArcGISOnlineItems";
            public const string ExportParameters = "ExportParameters";
            public const string IsBasemapVisible = "IsBasemapVisible";
            public const string IsDropDownExport = "IsDropDownExport";
            public const string IsWebFeatureManagerActive = "IsWebFeatureManagerActive";
            public const string IsWebServiceFeatureInfoActive = "IsWebServiceFeatureInfoActive";
            public const string SelectedItem = "SelectedItem";
            public const string SelectedItemTooltip = "SelectedItemTooltip";
        }

        /// <summary>Ids of the project layers the base map shows on.</summary>
        public static class Layers
        {
            public const string OpenStreetMap = "OpenStreetMap";
        }

        /// <summary>Image keys of the export menu entries.</summary>
        public static class Commands
        {
            public const string Download = "Download";
            public const string SelectAsset = "SelectAsset";
        }

        /// <summary>Tooltip keys of the export menu entries.</summary>
        public static class ToolTips
        {
            public const string ExportAllFeatures = "ExportAllFeatures";
            public const string ExportSelected = "ExportSelected";
        }
    }

    /// <summary>The docking this part's tools open in, and their panes (the contracts' pane keys).</summary>
    public static class PaneIds
    {
        public const string TOOLS = "Tools";
        public const string CLIP_AND_SAVE = Contracts.DockPaneKeys.ClipAndSaveKey;
        public const string DATA_ATTRIBUTE_TABLE = Contracts.DockPaneKeys.DataAttributeTablePaneKey;
        public const string WEB_FEATURE_SERVICE_MANAGER = Contracts.DockPaneKeys.WebFeatureServiceManagerPaneKey;
        public const string WEB_SERVICE_FEATURE_INFO = Contracts.DockPaneKeys.WebServiceFeatureInfoPaneKey;
    }

    /// <summary>Ids of project layers this part's commands look at.</summary>
    public static class LayerIds
    {
        public const string OUTDATED_AOIs = "OUTDATED_AOIs";
    }

    /// <summary>Shapes of data the commands hand around.</summary>
    public static class CommandPatterns
    {
        /// <summary>A data table whose rows carry the entity they show in a hidden column.</summary>
        public static class DataTableWithTag
        {
            public const string MetadataProviderColumnName = "__MetadataProvider";
        }
    }

    /// <summary>Identifiers (EPSG codes) of the reference systems the base map projection names.</summary>
    public static class Catalogue
    {
        public static readonly Entry Wgs84 = new Entry("EPSG:4326");
        public static readonly Entry Wgs84SphericalMercator = new Entry("EPSG:3857");
        public static readonly Entry Radians = new Entry("EPSG:9101");

        public sealed class Entry
        {
            public Entry(string id)
            {
                this.Id = id;
            }

            public string Id { get; }
        }
    }
}
