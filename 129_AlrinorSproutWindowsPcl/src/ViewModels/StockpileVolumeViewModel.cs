/*
 * Drives the stockpile volume mode of the volume window. A flyout pick becomes the selected
 * surface view model or, for a report object, an extra parameter. Calculate evaluates a stockpile
 * volume operation and wraps its first facet in a result view model tagged with the height limits
 * and elevations. Report then gives each result's model a single overlay, reusing a matching
 * physical object or creating one.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Events;
using Alrinor.Sprout.Dom.Geometry;
using Alrinor.Sprout.Dom.Media;
using Alrinor.Sprout.Dom.Operations.Contracts;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Events;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Dom.Variables;
using Alrinor.Sprout.Dom.Windows.Model.Overlays;
using Alrinor.Sprout.Extensions.Pcl.Persistence;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity.Events;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Operations;
using Alrinor.Sprout.Pcl.Operations.Contracts;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Resources.Properties;
using Alrinor.Sprout.Windows.Components.Events;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Services;

using Telerik.Windows.Controls;
#endregion

namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    public sealed class StockpileVolumeViewModel : VolumeMethodViewModelBase<StockpileVolumeResultViewModel>
    {
        public override string Header
        {
            get { return Localization.Calculation_Mode_StockpileVolume; }
        }

        /// <summary>
        /// Maps the flyout's selected item to a view model by its runtime type. The checks are
        /// separate ifs, not else-ifs, so an item matching several types keeps the last matching
        /// assignment; a report object is appended to Parameters instead of replacing the
        /// selection.
        /// </summary>
        protected override void SetToObjectFromFlayout(ItemSelectionFlyoutViewModelBase flayout)
        {
            var o = flayout.SelectedItem.Item;
            if (o is AlrinorRealityMeshObject)
                SelectedDeterministicObjectViewModel = new SurfaceMeshObjectViewModel((AlrinorRealityMeshObject)o,
                    Method, 
                    TransformationSetProvider.Default.GetTransform(o.ParentScope).Used, 
                    FileViewModel) 
                { AnalysisRootLocation = AnalysisRootLocation };

            if (o is RealityMeshObject)
                SelectedDeterministicObjectViewModel = new SurfaceRealityMeshViewModel((RealityMeshObject)o, 
                    Method, TransformationSetProvider.Default.GetTransform(o.ParentScope)) 
                { AnalysisRootLocation = AnalysisRootLocation };

            if (o is SurfaceVolumeAnalysisObject)
                SelectedDeterministicObjectViewModel = new SurfaceVolumeAnalysisObjectViewModel((SurfaceVolumeAnalysisObject)o, Method);
            
            if (o is PlugContract)
                SelectedDeterministicObjectViewModel = new PlugContractViewModel((PlugContract)o ) { HasMaximumHeight = false };

            if (o is ReportObject)
                Parameters.Add(ConvertToValue((ReportObject)o));
        }

        /// <summary>
        /// On a name update, each result re-announces its file object property; Distinct notifies a
        /// result listed twice only once, and null entries are skipped.
        /// </summary>
        protected override void OnModelChanged( ModelChangedEventArgs message )
        {
            base.OnModelChanged(message);

            if (message.Change == Change.Update &&
                message.PropertyChanged == AlrinorPropertyChanged.AlrinorNameProperty )
            {
                var distinctResult = Results.Where(r => r != null).Distinct().OfType<StockpileVolumeResultViewModel>().ToList();
                foreach (var item in distinctResult)
                    item.RaisePropertyChanged(AlrinorPropertyChanged.ResultFileObjectProperty); 

            }
        }

        /// <summary>
        /// Rebuilds every result's overlay. Any failure ends the loop, is shown to the user and
        /// skips the final notification, so earlier items may already be changed.
        /// </summary>
        public override void Report()
        {
            try
            {
                foreach (var item in Results)
                {
                    var result = item.Results;
                    result.LocationInChartProject = ResultLocation;

					// The cloned transform feeds a new overlay operation, and its Used value is
					// the key for matching an existing one.
					var transformationObject = TransformationSetProvider.Default.GetTransform(this.Method.ParentScope).Used.Clone();
					var fileFilter = new FileFilterArgs(result.ParentScope);
					// Only an object matching both the name and its scope's used transform is
					// reused; the right name under another transform is not.
					var overlay = fileFilter.All.OfType<IPhysicalObject>().FirstOrDefault(p => p.Name == item.Overlay && p.ParentScope.Transformation.Used == transformationObject.Used);
					if (overlay == null)
					{
						IOperation[] ops = { transformationObject };
						var providers = new object[] { ops }.CreateOptional(Settings.Default.OptionalOperationProviders);
						var operationType = AlrinorMeshObject.Type;
						// With no match, a mesh object operation is created in the result's scope
						// with the cloned transform as provider, and placed at the result's
						// location.
						overlay = (Operation.New(operationType, new VariableArgs(new VariableProviders(result.ParentScope)), providers)) as IPhysicalObject;
						overlay.ModelLocation = result.LocationInChartProject;
					}

                    // Clearing first leaves exactly one report overlay per result model, even when
                    // Report runs repeatedly.
                    result.Model.Overlays.Clear();
                    ReportModelOverlay reportModelOverlay = new ReportModelOverlay
                                                                {
																	Element = PhysicalObject.GetPhysicalObject(overlay, result.DocumentRootNode.Document), 
                                                                    Style = Settings.Default.RenderStyle.ConvertAll()
                                                                };

                    result.Model.Overlays.Add(reportModelOverlay);
                }
                RaisePropertyChanged(AlrinorPropertyChanged.ResultObjectProperty);
            }
            catch (Exception ex)
            {
                UILoggingService.UserMessage.ErrorWithReportFileNotFoundHandling(ex.Message);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override StockpileVolumeResultViewModel Calculate( IVolumeCalculation volumeCalculation)
        {
            return ExecuteCalculation(() =>
            {
                // Evaluates the stockpile operation against the document's variables and keeps
                // only the first facet; the result object is reached again through the facet's
                // parent scope.
                StockpileVolumeFacet facet = ((volumeCalculation as StockpileVolumeOperation).Results(new VariableArgs(new VariableProviders(DocumentRootNode.Document),volumeCalculation as StockpileVolumeOperation), false, volumeCalculation as StockpileVolumeOperation) as StockpileVolumeResult)[0];

                // A maximum height of zero or below is stored as NaN. Location joins the model
                // location, the numeric coordinate direction and both heights: location "A",
                // direction 2, max 5, min 1 gives "A25+1", while min -1 gives "A25-1" from the
                // number's own sign. "(e=1,3)" is appended only when CalculateSelected is set and
                // elevations exist, listing selected entries only.
                StockpileVolumeResultViewModel volumeResultVm = new StockpileVolumeResultViewModel(facet.ParentScope as StockpileVolumeResult, facet)
                                                                {
                                                                    MaximumHeight = MaxHeight > 0 ? MaxHeight : Double.NaN,
                                                                    MinimumHeight = MinHeight,
                                                                    Method = CalculationMethodDescription,
                                                                    Location = SelectedDeterministicObjectViewModel.ModelLocation
                                                                             + (int)CoordDir + MaxHeight +( MinHeight < 0 ? "" : "+") + MinHeight
                                                                             + (Elevations != null && Elevations.Any() && CalculateSelected ? "(e=" + String.Join(",", from item in Elevations where item.Selected select item.Elevation) + ")" : ""),
                                                                    TimeOfReport = DateTime.Now.ToString(), 
                                                                    Column = volumeCalculation.DataColumn,
                                                                    Overlay = volumeCalculation.Overlay,
                                                                    DisplayUnitProvider = AllUnitProvider
                                                                };
                return volumeResultVm;
            }, volumeCalculation);
        }

        /// <summary>
        /// An unset maximum height reads as 0, which Calculate then stores as NaN.
        /// </summary>
        public double MaxHeight
        {
            get { return MaximumHeight.HasValue ? MaximumHeight.Value : 0; }
        }

        /// <summary>
        /// An unset minimum height reads as 0, so the location tag shows "+0".
        /// </summary>
        public double MinHeight
        {
            get { return MinimumHeight.HasValue ? MinimumHeight.Value : 0; }
        }

        /// <summary>
        /// Blocks a run while one is in progress or with nothing selected. With only the multiple
        /// selection set, every entry needs a chart object; an empty collection still passes.
        /// </summary>
        protected override bool CanRunCalculation()
        {
            if (ExecuteOperation != null && ExecuteOperation.IsRunning)
                return false;
            if (SelectedDeterministicObjectViewModel == null && SelectedDeterministicObjects == null)
                return false;
            if (SelectedDeterministicObjectViewModel == null && SelectedDeterministicObjects != null && SelectedDeterministicObjects.Any(m => m.ChartObject == null))
                return false;

            return true;
        }

		/// <summary>
		/// With no single selection the command is allowed; otherwise the selected view model
		/// decides.
		/// </summary>
		protected override bool CanRunCommand(object o)
		{
			return SelectedDeterministicObjectViewModel == null || SelectedDeterministicObjectViewModel.CanRunCommand;
		}
    }

}
