using System.Linq;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools
{
    /// <summary>
    /// Members of the feature-info pick tool that its other pieces call and none of them holds.
    /// </summary>
    public sealed partial class WebServiceFeatureInfoViewModel
    {
        /// <summary>True while any queried layer is still loading its feature info.</summary>
        public bool IsBusy => WebFeatureInfoItemViewModels?.Any(n => n?.Value?.IsLoading == true) == true;

        /// <summary>The cursor shown until LoadCursor has read the tool's own cursor.</summary>
        private static Cursor CreateDefaultCursor() => Cursors.Cross;
    }
}
