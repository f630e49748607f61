using System.Windows.Threading;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

using Telerik.Windows.Data;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    /// <summary>
    /// Implements the view model of the cross section window.
    /// </summary>
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        #region Methods
        /// <summary>
        /// Creates a StyledShapeFactory.
        /// </summary>
        /// <param name="shapeManager"> ShapeManager is used to control the number of the Rendered Shapes on the View. </param>
        /// <returns> Returns StyledShapeFactory. </returns>
        private StyledShapeFactory CreateStyledShapeFactory(ShapeManager shapeManager)
        {
            // The factory receives delegates rather than values, so the transform, the current
            // section, the element name and the target surface are read each time it draws, not
            // once here. The transform lambda captures shapeManager so later drawing uses that
            // manager's state.
#if OTHER_DOMAIN_VERSION
            return new CrossSectionStyledShapeFactory(shapeManager.Context,
                () => GetXnaDrawingTransform(shapeManager), GetCurrentCrossSection, GetRoadElementName, InfrastructureManagerContext.GetTargetSurface);
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }
        /// <summary>
        /// Returns Name of road element for Text on the picture box of Construction Points.
        /// </summary>
        /// <returns>Name of road element </returns>
        private string GetRoadElementName()
        {
            // Read on every call, so the label follows the current selection; whatever the
            // property holds, including null, is passed to the factory as is.
            return SelectedRoadElementName;
        }
        #endregion Methods
    }
}
