/*
 * Holds 27 string keys naming actions in the file system tree, and each value equals its
 * constant's name. The prefixes group the keys by kind: Create, Export, Get, Import, Register and
 * SaveAs. Code that adds an action and code that handles it must use the same constant, since the
 * tree matches by the string value.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public static class FileSystemTreeCustomizerKeys
    {
        /// <summary>
        /// These are C# const fields, so the compiler copies each value into every calling
        /// assembly. A changed value takes effect only after those callers are rebuilt; until then
        /// an old caller keeps sending the old string.
        /// </summary>
        public const string CreateCscsFieldFile = "CreateCscsFieldFile";

        public const string CreateGeoidFieldFile = "CreateGeoidFieldFile";

        public const string ExportChartData = "ExportChartData";

        public const string ExportChartImage = "ExportChartImage";

        public const string ExportCoordinateDatabase = "ExportCoordinateDatabase";

        public const string ExportCoordinateSystems = "ExportCoordinateSystems";

        public const string ExportGridViewDataControl = "ExportGridViewDataControl";

        public const string ExportImages = "ExportImages";

        public const string ExportTemplate = "ExportTemplate";

        public const string ExportVideo = "ExportVideo";

        public const string ExportXsltStylesheet = "ExportXsltStylesheet";

        public const string GetCscsFieldFile = "GetCscsFieldFile";

        public const string GetGeoidFieldFile = "GetGeoidFieldFile";

        public const string ImportAibotGNSSData = "ImportAibotGNSSData";

        public const string ImportBlocksAndLayers = "ImportBlocksAndLayers";

        public const string ImportAibotImageData = "ImportAibotImageData";

        public const string ImportCodeTable = "ImportCodeTable";

        public const string ImportCoordinateSystem = "ImportCoordinateSystem";

        public const string ImportImages = "ImportImages";

        public const string RegisterProject = "RegisterProject";

        public const string SaveAsProjectTemplate = "SaveAsProjectTemplate";

        /// <summary>
        /// The GNSS antenna, chain, obstruction and almanac keys come after the alphabetical block.
        /// Their place in the class doesn't matter, because lookups go by value and not by
        /// position.
        /// </summary>
        public const string ExportGNSSAntenna = "ExportGNSSAntenna";

        public const string ImportGNSSAntenna = "ImportGNSSAntenna";

        public const string ExportGNSSChain = "ExportGNSSChain";

        public const string ExportGNSSObstruction = "ExportGNSSObstruction";

        public const string ImportGNSSObstruction = "ImportGNSSObstruction";

        public const string ImportGNSSAlmanac = "ImportGNSSAlmanac";
    }
}
