/*
 * Holds keys for special directory nodes, and each value equals its constant's name. The keys form
 * six export and import pairs plus two keys that have only an export. They are declared as
 * System.String, which is the same type as the string keyword; that is why the System using is
 * needed. As const fields, they are compiled into every caller.
 */
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// Provides keys for the special directory nodes
    /// </summary>
    public static class SpecialDirectoryKeys
    {
        public const String AutodeskBim360ExportNodeKey = "AutodeskBim360ExportNodeKey";

        public const String AutodeskBim360ImportNodeKey = "AutodeskBim360ImportNodeKey";

        public const String BentleyProjectWiseExportNodeKey = "BentleyProjectWiseExportNodeKey";

        public const String BentleyProjectWiseImportNodeKey = "BentleyProjectWiseImportNodeKey";

        public const String Bricsys247ExportNodeKey = "Bricsys247ExportNodeKey";

        public const String Bricsys247ImportNodeKey = "Bricsys247ImportNodeKey";

        /// <summary>
        /// These two keys have no matching import key, unlike the pairs around them.
        /// </summary>
        public const String AlrinorExchangeExportNodeKey = "AlrinorExchangeExportNodeKey";

        public const String AlrinorJetStreamExportNodeKey = "AlrinorJetStreamExportNodeKey";

        public const String PortableDeviceExportNodeKey = "PortableDeviceExportNodeKey";

        public const String PortableDeviceImportNodeKey = "PortableDeviceImportNodeKey";

        public const String ProcoreExportNodeKey = "ProcoreExportNodeKey";

        public const String ProcoreImportNodeKey = "ProcoreImportNodeKey";

        public const String TelematicsExportNodeKey = "TelematicsExportNodeKey";

        public const String TelematicsImportNodeKey = "TelematicsImportNodeKey";
    }
}
