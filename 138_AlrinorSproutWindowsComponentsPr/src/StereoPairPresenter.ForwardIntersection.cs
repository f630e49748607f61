using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.Imaging;
using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Imaging;
using Alrinor.Sprout.Geomatics.Imaging;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	/// <summary>
	/// Stereo pair presenter class
	/// </summary>
	internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>, IHandle<ModelChangedEventArgs>
	{
		#region Methods

		/// <summary>
		/// Recalculates the forward intersection or remote point, depending on the <see cref="StereoPairViewModel.SelectedIntersectionMode"/> property value.
		/// </summary>
		/// <param name="cancellationToken">The cancellation token used to cancel the operation.</param>
		/// <param name="calculationMode">The calculation mode.</param>
		private void RecalculateForwardIntersection(CancellationToken cancellationToken, RemotePointCalculationMode calculationMode)
		{
#if OTHER_DOMAIN_VERSION
			ImageGroupViewModel imageGroup = this.Owner as ImageGroupViewModel;
			if (imageGroup == null)
				return;

			if (this.forwardIntersection == null && this.remotePoint == null)
				return;

			using (var busyTicket = this.DocumentContext.BusyTrackings.Get("Recalculating forward intersection", TextResourceUtility.GetOrDefault(VisualizationTextResources.Recalculating_forward_intersection_Message, "Recalculating forward intersection...")))
			{
				IStereoPair currentStereoPair = this.stereoPairViewModel;

				var result = ForwardIntersectionResult.TooFewUsableRays;
				if (this.stereoPairViewModel.SelectedIntersectionMode == ImageIntersectionMode.RemotePoint)
				{
					if (this.remotePoint != null)
					{
						this.coordinator.BlockImageGroup(imageGroup);

						// The remote point is re-initialized only when it was last set up for a
						// different image group, which avoids rebuilding it on every
						// recalculation.
						if (this.remotePoint.ImageGroup != imageGroup)
							this.remotePoint.Initialize(imageGroup, this.DocumentContext.QueryCache);

						double value = double.NaN;
						List<IImageObservation> unusableImageObservations = null;
						try
						{
							this.remotePoint.CalculationMode = calculationMode;
							result = this.remotePoint.TryCalculate(currentStereoPair.ImageObservations, currentStereoPair.TechnicalPoint.DataSource, currentStereoPair.TechnicalPoint.Position, out value, out unusableImageObservations);
						}
						finally
						{
							// The calculation mode is set only for this one call and restored even
							// if TryCalculate throws, so later calculations on the shared remote
							// point run in UpdateObservations mode.
							this.remotePoint.CalculationMode = RemotePointCalculationMode.UpdateObservations;
						}

						// Cancellation is checked only after the calculation and the mode restore,
						// so a cancelled run never leaves the remote point in the requested mode.
						cancellationToken.ThrowIfCancellationRequested();

						if (unusableImageObservations != null)
						{
							Execute.OnUIThread(() =>
							{
								foreach (IImageObservation imageObservation in unusableImageObservations)
								{
									IImageObservation imageObservationViewModel = this.stereoPairViewModel.TryBoxAdditional<IImageObservation>(imageObservation);
									this.stereoPairViewModel.ImageObservations.Add(imageObservationViewModel);
								}
							});
						}

						Logger.Info(string.Format("Remote point intersection result: {0}", result));
					}

					// A remote point that cannot be calculated falls back to ad hoc mode, so the
					// ad hoc block below runs in the same pass and still produces or resets a
					// result.
					if (result == ForwardIntersectionResult.OK)
						currentStereoPair.TechnicalPoint.PointFlags |= TechnicalPointFlags.RemotePoint;
					else
						this.stereoPairViewModel.SelectedIntersectionMode = ImageIntersectionMode.AdHoc;
				}

				cancellationToken.ThrowIfCancellationRequested();

				if (this.stereoPairViewModel.SelectedIntersectionMode == ImageIntersectionMode.AdHoc)
				{
					// Ad hoc intersection needs at least two observations; with one or none the
					// previous result is reset instead of kept.
					if (this.stereoPairViewModel.ImageObservations.Count > 1 && this.forwardIntersection != null)
					{
						this.coordinator.CancelPrepare(imageGroup);

						double value = double.NaN;
						result = this.forwardIntersection.TryCalculate(currentStereoPair, out value);

						Logger.Info($"Ad hoc forward intersection result: {result}");
						cancellationToken.ThrowIfCancellationRequested();

						// A measurement error means the intersection was computed but lies out of
						// tolerance; the distance value is shown with the configured number of
						// significant digits before the result is discarded.
						if (result == ForwardIntersectionResult.MeasurementError)
						{
							string valueText = value.ToString($"F{UnitSettingsPropertyMappings.GetSignificantDigitCount(UnitSettingsPropertyMappings.DistanceFormatSettingsKey, this.DocumentContext.UnitSettings.Current)}", CultureInfo.CurrentCulture);
							UserControls.TaskDialog.TaskDialog.ShowError(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ForwardIntersection_OutsideTolerance, valueText));
							this.ResetIntersectionResult();
						}
						else if (result != ForwardIntersectionResult.OK)
						{
							// The unusable-observations warning is shown only when such
							// observations exist; other failures reset the result silently.
							if (currentStereoPair.ImageObservations.Any(IsUnusableImageObservation))
								ShowUnusableImageObservationsWarning();

							this.ResetIntersectionResult();
						}
					}
					else
						this.ResetIntersectionResult();

					// The remote point flag is cleared in every ad hoc outcome, including
					// failures, so the point is never marked remote after leaving remote point
					// mode.
					currentStereoPair.TechnicalPoint.PointFlags &= ~TechnicalPointFlags.RemotePoint;
				}

				cancellationToken.ThrowIfCancellationRequested();

				// The role follows whether the position is fixed; a point without a position keeps
				// its current role.
				IPosition position = this.stereoPairViewModel.TechnicalPoint?.Position;
				if (position != null)
					this.stereoPairViewModel.TechnicalPoint.Role = this.stereoPairViewModel.TechnicalPoint.Position.IsFixed ? PointRole.Fixed : PointRole.Measured;

				ExtendedTechnicalPoint extendedTechnicalPoint = ((TechnicalPointViewModel)this.stereoPairViewModel.TechnicalPoint).CreateExtended<ExtendedTechnicalPoint>(this.DocumentContext.Perspective);
				extendedTechnicalPoint?.Position.Reconvert();

				this.coordinator.IntersectionMode = this.stereoPairViewModel.SelectedIntersectionMode;

				// The result is applied on the UI thread because this method runs on a background
				// task.
				Execute.OnUIThread(() => this.ApplyIntersectionResult());
			}
#endif
		}

		/// <summary>
		/// Recalculates the forward intersection or remote point, depending on the <see cref="StereoPairViewModel.SelectedIntersectionMode"/> property value.
		/// </summary>
		/// <param name="calculationMode">The calculation mode.</param>
		private void RecalculateForwardIntersection(RemotePointCalculationMode calculationMode)
		{
			// Any running recalculation is cancelled before a new one starts, so only the latest
			// request applies its result.
			if (this.recalculationTaskCancellationSource != null)
				this.recalculationTaskCancellationSource.Cancel();

			this.recalculationTaskCancellationSource?.Dispose();

			this.recalculationTaskCancellationSource = new CancellationTokenSource();

			// start asynchronous task and pass cancellation token to it
#if OTHER_DOMAIN_VERSION
			Task.Factory.StartNew(() => this.RecalculateForwardIntersection(this.recalculationTaskCancellationSource.Token, calculationMode), this.recalculationTaskCancellationSource.Token).Forget();
#endif
		}

		/// <summary>
		/// Refreshes the layer of this instance and subscribes to the settings changes of the new layer.
		/// </summary>
		private void RefreshLayer()
		{
#if OTHER_DOMAIN_VERSION
			var layerResolver = this.DocumentContext.LayerResolver;
			var abstractPointViewmodel = (IAbstractPointViewModel)((ITechnicalPoint)this.technicalPointViewModel).AbstractPoint;
			var codeInfo = (CodeInfoViewModel)abstractPointViewmodel.Code;
			ILayer defaultLayer = layerResolver.GetLayer(this.technicalPointViewModel);

			LayerViewModelProvider.LayerPropertyViewModel layerPropertyViewModel;
			var viewmodelprovider = this.DocumentContext.LayerProvider;

			ILayer display;

			// Layer precedence: an explicit layer on the point, then the layer of its code, then
			// the resolver's default. An explicit layer not found in the provider's list also
			// falls back to the default.
			if (abstractPointViewmodel.Layer != null)
			{
				display = viewmodelprovider.Layers.FirstOrDefault(x => x == abstractPointViewmodel.Layer.Layer) ?? defaultLayer;
			}
			else if (codeInfo == null || codeInfo == CodeInfoViewModel.NoCode || codeInfo.Code == null)
			{
				display = defaultLayer;
			}
			else
				display = codeInfo.Code.Model.Layer ?? defaultLayer;

			layerPropertyViewModel = new LayerViewModelProvider.LayerPropertyViewModel(display);

			this.technicalPointViewModel.Layer = layerPropertyViewModel;
			// Each call creates a new layer property view model and subscribes to it.
			layerPropertyViewModel.LayerPropertyChanged += this.OnLayerSettingsChanged;
#endif
		}

		/// <summary>
		/// Registers events for the coordinate quality kind and quality kind properties.
		/// </summary>
		private void RegisterQualityDisplayManagerEvents()
		{
			// Without a technical point view model there is no position whose quality display
			// manager could be observed.
			if (this.technicalPointViewModel == null)
				return;

			var positionViewModel = (PositionViewModel)this.technicalPointViewModel.Position;
			positionViewModel.QualityDisplayManager.CoordinateQualityKindChanged += this.OnCoordinateQualityKindChanged;
			positionViewModel.QualityDisplayManager.QualityKindChanged += this.OnQualityKindChanged;
		}

		/// <summary>
		/// Removes selected image observation from view data.
		/// </summary>
		private void RemoveImageObservation(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
		{
			this.RemoveImageObservation(this.stereoPairViewModel.CurrentObservation);
		}

		/// <summary>
		/// Removes selected image observation from view data.
		/// </summary>
		private void RemoveImageObservation(IImageObservation imageObservation)
		{
			if (this.stereoPairViewModel?.CurrentImage == null)
				return;

			if (this.stereoPairViewModel.TechnicalPoint == null)
				return;

#if OTHER_DOMAIN_VERSION
			var imageGroup = this.Owner as ImageGroupViewModel;
			if (imageGroup == null)
				return;

			// Nothing further happens unless at least one observation was removed; removing an
			// unknown observation triggers no recalculation.
			if (this.stereoPairViewModel.ImageObservations.RemoveAll(imageObservationFromView =>
			{
				bool result = imageObservationFromView == imageObservation;

				if (result)
					Logger.Info($"Removing (while notifying and using intersections, if any), image observation for self-calibration: {imageObservationFromView.Image}");

				return result;
			}) <= 0)
				return;

			// Intersection objects are fetched lazily here so that the recalculation below has
			// something to work with.
			if (this.forwardIntersection == null)
				this.forwardIntersection = this.coordinator.GetForwardIntersection(imageGroup);

			if (this.remotePoint == null)
				this.remotePoint = this.coordinator.GetRemotePoint(imageGroup);

			// Removing a self-calibration observation while active clears all remaining
			// observations, so the recalculation then runs with none.
			if (this.IsActive && imageObservation.Kind == ImageObservationKind.SelfCalibration)
				this.stereoPairViewModel.ImageObservations.Clear();

			this.RecalculateForwardIntersection(RemotePointCalculationMode.BulkUpdateObservations);

			// The selection is cleared after starting the recalculation because the removed
			// observation may still be current.
			this.stereoPairViewModel.CurrentObservation = null;
#endif
			this.stereoPairViewModel.NotifyOfPropertyChange(nameof(StereoPairViewModel.ImageObservations));
			this.stereoPairViewModel.NotifyOfPropertyChange(nameof(StereoPairViewModel.CurrentObservation));
		}

		#endregion
	}
}
