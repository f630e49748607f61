/*
 * Sets assembly metadata (title, product, neutral resource language) and hides the assembly's
 * types from COM unless a type opts back in. It also defines a set of string keys for context
 * menus and object inspector sections. The value of each key equals its constant's name, so each
 * key can be read as its own identifier.
 */
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Alrinor.Sprout.Windows.Components.Contracts")]
[assembly: AssemblyCompany("Example Instruments")]
[assembly: AssemblyProduct("Alrinor.Sprout")]
[assembly: ComVisible(false)]
[assembly: NeutralResourcesLanguage("en")]
[assembly: AssemblyVersion("1.1.1.2108")]
namespace Alrinor.Sprout.Windows.Components.Contracts
{
    /// <summary>
    /// The keys are const, so their values are compiled into every assembly that references them.
    /// Changing a value therefore needs those callers rebuilt as well.
    /// </summary>
    public class ContextMenuKeys
    {
        public const string None = "None";

        public const string GrahpicalViewFixedContextMenu = "GrahpicalViewFixedContextMenu";

        public const string ProjectNavigatorPointContextMenu = "ProjectNavigatorPointContextMenu";

        public const string ProjectNavigatorSourceContextMenu = "ProjectNavigatorSourceContextMenu";

        public const string ProjectNavigatorSetupContextMenu = "ProjectNavigatorSetupContextMenu";

        public const string ProjectNavigatorFeatureContextMenu = "ProjectNavigatorFeatureContextMenu";

        public const string ProjectNavigatorMeasurementContextMenu = "ProjectNavigatorMeasurementContextMenu";

        public const string ProjectNavigatorReportContextMenu = "ProjectNavigatorReportContextMenu";

        public const string ProjectNavigatorScanContextMenu = "ProjectNavigatorScanContextMenu";

        public const string ProjectNavigatorScanGroupContextMenu = "ProjectNavigatorScanGroupContextMenu";

        public const string ProjectNavigatorExportedFileContextMenu = "ProjectNavigatorExportedFileContextMenu";

        public const string ProjectNavigatorImageContextMenu = "ProjectNavigatorImageContextMenu";

        public const string ProjectNavigatorTraverseContextMenu = "ProjectNavigatorTraverseContextMenu";

        public const string ProjectNavigatorTransformationSetContextMenu = "ProjectNavigatorTransformationSetContextMenu";

        /// <summary>
        /// Unlike the other keys, this value does not end in ContextMenu.
        /// </summary>
        public const string ObjectInspectorPoints = "ObjectInspectorPoints";
    }
}
