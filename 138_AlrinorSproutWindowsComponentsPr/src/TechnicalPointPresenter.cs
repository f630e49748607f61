using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Windows.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using static Alrinor.Sprout.Windows.Components.LayerViewModelProvider;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer;

/// <summary>
/// Presents technical points in the property grid.
/// </summary>
internal sealed partial class TechnicalPointPresenter : EntityPresenter<ITechnicalPoint>, IHandle<ModelChangedEventArgs>
{
    /// <summary>
    /// Contains the NLog log instance
    /// </summary>
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Only base and uncontrolled points are treated as writable.
    /// </summary>
    private static readonly PointRole[] WritablePointRoles = { PointRole.Base, PointRole.Uncontrolled };
    private readonly IEventAggregator eventAggregator;
    private PropertyDefinition blockProperty;
    private CoordinatePropertyDefinitions coordinateProperties;
    private List<PropertyDefinition> coordinateQualityLocalCartesianProperties;
    private List<PropertyDefinition> coordinateQualityLocalEllipsodialProperties;
    private List<PropertyDefinition> coordinateQualityLocalGridProperties;
    private List<PropertyDefinition> coordinateQualityWgs84CartesianProperties;
    private List<PropertyDefinition> coordinateQualityWgs84EllipsodialProperties;
    private PropertyDefinition eastingProperty;
    private EditPointAnnotationsFlyoutViewModel editAnnotationsFlyoutViewModel;
    private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;
    private GNSSAntennaHeightFlyoutViewModel gnssAntennaHeightFlyoutViewModel;
    private List<PropertyDefinition> imageProperties;
    private bool isGroupSelection;
    private bool isReadOnlyMode;
    private IDictionary<string, object> looseCodes;
    private PropertyDefinition northingProperty;
    private LayerPropertyViewModel oldLayerViewModel;
    private PropertyDefinition positionQualityOutputSelector;
    private PropertyDefinition stakedDeltaEastingProperty;
    private PropertyDefinition stakedDeltaNorthingProperty;
    private PropertyDefinition stakedRoadDeltaEastingProperty;
    private PropertyDefinition stakedRoadDeltaNorthingProperty;
    private IStakeoutApplication stakeoutApplication;
    private List<PropertyDefinition> standardDeviationLocalCartesianProperties;
    private List<PropertyDefinition> standardDeviationLocalEllipsoidalProperties;
    private List<PropertyDefinition> standardDeviationLocalGridPropertiesEastingNorthing;
    private List<PropertyDefinition> standardDeviationLocalGridPropertiesNorthingEasting;
    private List<PropertyDefinition> standardDeviationWgs84CartesianProperties;
    private List<PropertyDefinition> standardDeviationWgs84EllipsoidalProperties;
    private List<PropertyDefinition> stochasticsLocalCartesianProperties;
    private List<PropertyDefinition> stochasticsLocalEllipsoidalProperties;
    private List<PropertyDefinition> stochasticsLocalGridProperties;
    private List<PropertyDefinition> stochasticsWgs84CartesianProperties;
    private List<PropertyDefinition> stochasticsWgs84EllipsoidalProperties;
    private TechnicalPointViewModel technicalPointViewModel;
    private PropertyDefinition timeSeriesPositionDifferenceEastingProperty;
    private PropertyDefinition timeSeriesPositionDifferenceHeightProperty;
    private PropertyDefinition timeSeriesPositionDifferenceNorthingProperty;

    /// <summary>
    /// Initializes a new instance of the <see cref="TechnicalPointPresenter" /> class.
    /// </summary>
    /// <param name="propertyViewModel">The property view model of the property grid.</param>
    public TechnicalPointPresenter(PropertyGridViewModel propertyViewModel)
        : base(propertyViewModel)
    {
        // The event aggregator is resolved from the shared service provider rather than injected.
        this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
    }

    private bool HasBlock
    {
        get
        {
            // True only when the point has a code whose definition lists at least one block
            // reference; a null reference list counts as no block.
#if OTHER_DOMAIN_VERSION
            if (technicalPointViewModel?.AbstractPoint is AbstractPointViewModel { Code: CodeInfoViewModel { Code: not null } codeInfo }
                && ((ICode)codeInfo.Code.OriginalObject).BlockReferences != null)
            {
                return ((ICode)codeInfo.Code.OriginalObject).BlockReferences.Any();
            }
#endif

            return false;
        }
    }

    /// <inheritdoc />
    public override ICollection<Operation> ApplyModifications()
    {
        // Loose codes are written back before annotations and the Q-matrix check, so the view
        // model holds the final code edits when the save operation is built.
        CodeInfoViewModel.UpdateCode((ICodeContainer)ViewModel.AbstractPoint, this.looseCodes);
        this.ApplyAnnotations();

        // remove Q-matrix if all its entries are NaN
        if (this.technicalPointViewModel.Position is PositionViewModel { Quality: not null } positionViewModel)
        {
            var quality = positionViewModel.Quality;
            // The Q-matrix is dropped only when all six upper-triangle entries are NaN; a single
            // real value keeps the whole matrix.
            if (double.IsNaN(quality.Q11) &&
                double.IsNaN(quality.Q12) &&
                double.IsNaN(quality.Q13) &&
                double.IsNaN(quality.Q22) &&
                double.IsNaN(quality.Q23) &&
                double.IsNaN(quality.Q33))
            {
                positionViewModel.Quality = null;
            }
        }

        // This presenter returns no operations here; saving goes through CreateOperation.
        return null;
    }

    /// <inheritdoc />
    public override bool CanOpenPropertyFlyout(string parameter)
    {
        // Only the code attribute flyout is gated; every other flyout may always open.
        if (parameter != "CodeAttributes")
        {
            return true;
        }

        var abstractPoint = (AbstractPointViewModel)this.ViewModel.AbstractPoint;
        var codeInfo = (CodeInfoViewModel)abstractPoint.SelectedCode;
        // With no selected code, or the NoCode placeholder, there are no attributes to edit.
        if (codeInfo == null || codeInfo == CodeInfoViewModel.NoCode)
        {
            return false;
        }

        var list = codeInfo.CodeInfo == null
                       ? null
                       : codeInfo.CodeInfo.Code.Attributes;

        var hasCodeAttributes = list != null && list.Count > 0;
        var hasInstanceAttributes = abstractPoint.CodeInstance?.Attributes != null && abstractPoint.CodeInstance.Attributes.Count > 0;
        // The flyout opens when either the code definition or the code instance carries at least
        // one attribute.
        return hasCodeAttributes | hasInstanceAttributes;
    }

    /// <inheritdoc />
    public override Operation CreateOperation()
    {
        // Outside group selection the base operation is used; the rename handling below only
        // applies to group selection.
        if (!this.isGroupSelection)
        {
            return base.CreateOperation();
        }

        var abstractPoint = (AbstractPointViewModel)this.technicalPointViewModel.AbstractPoint;
        // A clean abstract point yields no operation at all, so callers must accept null here.
        if (!abstractPoint.IsDirty)
        {
            return null;
        }

        // EndEdit commits the pending edits before the point ID is compared, so the comparison
        // sees the edited value.
        abstractPoint.Commit();
        var pointId = abstractPoint.PointId;
        var originalPoint = (IAbstractPoint)abstractPoint.OriginalObject;

        // An unchanged point ID needs only a plain modify of the abstract point; no related
        // measurements have to follow it.
        if (pointId == originalPoint.PointId)
        {
            return Operation.Factory.NewModifyOperation(abstractPoint);
        }

        // The new point ID is already used by another abstract point, so every technical point of
        // the original abstract point is re-pointed at the edited one and saved together in one
        // composite operation.
        if (this.DocumentContext.QueryCache.AbstractPoints.All(point => point.PointId != pointId))
        {
            return Operation.Factory.NewModifyOperation(abstractPoint);
        }

        var operations = new List<Operation>();
        var tpBoxingContext = new BoxingContext();
        // One boxing context is shared across the loop so all technical points box against the
        // same context while being rebound to the edited abstract point.
        foreach (var technicalPoint in this.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[originalPoint])
        {
            var tp = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(technicalPoint, tpBoxingContext);
            tp.AbstractPoint = abstractPoint;
            tp.Refresh();
            operations.Add(Operation.Factory.NewModifyOperation(tp));
        }

        return Operation.Factory.NewSingleOrCompositeOperation(operations);
    }

    /// <inheritdoc />
    public override void FilterProperties()
    {
#if OTHER_DOMAIN_VERSION
        this.ModifyCommonProperties();
#endif
#if OTHER_DOMAIN_VERSION
        var tp = this.ViewModel.AbstractPoint;
        // Refresh after the common properties are adjusted so the grid reflects the filtered
        // state.
        tp.Refresh();
#endif
    }
}
