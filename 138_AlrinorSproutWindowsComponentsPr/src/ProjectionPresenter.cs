/*
 * Builds the property-grid rows for a projection view model and shows only the parameter group
 * that matches the current projection kind. GetPropertyDefinitions stores the view model and fills
 * the false easting/northing list and eleven parameter-group lists as fields. It then hands all of
 * them to the grid, hides every group but the current one, and marks them read-only for predefined
 * projections. A handler on the kind view model's PropertyChanged re-runs the visibility update
 * later. The visibility and read-only helpers walk those field lists, so GetPropertyDefinitions
 * must have run first.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems.Projections;
using Telerik.Windows.Controls.Data.PropertyGrid;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed class ProjectionPresenter : EntityPresenter<IProjection>
	{
		#region Properties

		/// <summary>
		/// Reads the view model stored by GetPropertyDefinitions, so this is false until that call
		/// has found a ProjectionViewModel.
		/// </summary>
		public override bool CanApply
		{
			get
			{
				return CanModify();
			}
		}

		public override bool CanCreate
		{
			get
			{
				return CanModify();
			}
		}

		#endregion

		#region Fields

		/// <summary>
		/// Holds the false northing and false easting rows in display order; shown or hidden as one
		/// unit.
		/// </summary>
		private List<PropertyDefinition> falseEastingNorthingDefinitions;
		/// <summary>
		/// Each param list holds the rows for one projection kind, filled by GetPropertyDefinitions
		/// and reused by the visibility and read-only helpers.
		/// </summary>
		private List<PropertyDefinition> paramCassiniSoldner;
		private List<PropertyDefinition> paramDoubleStereographic;
		private List<PropertyDefinition> paramLambert;
		private List<PropertyDefinition> paramLambert2;
		private List<PropertyDefinition> paramMercator;
		private List<PropertyDefinition> paramObliqueMercator;
		private List<PropertyDefinition> paramPolarStereographic;
		private List<PropertyDefinition> paramRectifiedSkewedOrthometric;
		private List<PropertyDefinition> paramTransverseMercator;
		private List<PropertyDefinition> paramTransverseMercatorSrs;
		private List<PropertyDefinition> paramUtm;

		/// <summary>
		/// Result of the as-cast in GetPropertyDefinitions; null when the view model is another
		/// type, which makes CanModify return false.
		/// </summary>
		private ProjectionViewModel projectionViewModel;

		#endregion

		#region Constructors

		public ProjectionPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
		{
		}

		#endregion

		#region Methods

		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			projectionViewModel = ViewModel as ProjectionViewModel;

			// Returns null, adding no rows, when the projection parameters are missing or no
			// extended projection can be created; the created object is used only for this check.
			if (projectionViewModel?.ProjectionParam == null || projectionViewModel?.CreateExtended<ExtendedProjection>(DocumentContext.Perspective) == null)
			{
				return null;
			}

			List<PropertyDefinition> propertyDefs = new List<PropertyDefinition>();
			PropertyDefinition nameDefinition = GetPropertyDefinition(PropertyDefinitionKeys.Name);
			// Predefined projections keep their name fixed; custom ones may be renamed.
			nameDefinition.IsReadOnly = projectionViewModel.IsPredefined;
			propertyDefs.Add(nameDefinition);
			propertyDefs.Add(GetPropertyDefinition(PropertyDefinitionKeys.IsProtected));
			// In create mode a non-customized projection gets the predefined-projection selector,
			// otherwise the kind row. For example, create mode with kind Mercator shows
			// PredefinedProjection, while kind Customized shows ProjectionKind.
			propertyDefs.Add(IsCreateObjectMode && projectionViewModel.ProjectionKind != ProjectionKind.Customized
				? GetPropertyDefinition(PropertyDefinitionKeys.PredefinedProjection)
				: GetPropertyDefinition(PropertyDefinitionKeys.ProjectionKind));

			falseEastingNorthingDefinitions = new List<PropertyDefinition>();

			// The null-conditional yields null when there are no coordinate system settings;
			// Current itself is not checked.
			var coordinateOrder = DocumentContext.CoordinateSystemSettings?.Current.CoordinateOrder;
			// Only YX puts easting first; any other order, or no setting, puts northing first.
			if (coordinateOrder.HasValue && coordinateOrder == CoordinateOrder.YX)
			{
				falseEastingNorthingDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.FalseEasting));
				falseEastingNorthingDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.FalseNorthing));
			}
			else
			{
				falseEastingNorthingDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.FalseNorthing));
				falseEastingNorthingDefinitions.Add(GetPropertyDefinition(PropertyDefinitionKeys.FalseEasting));
			}

			propertyDefs.AddRange(falseEastingNorthingDefinitions);

			// Lets a later change of projection kind swap the visible parameter group without
			// rebuilding the row list.
			projectionViewModel.ProjectionKindViewModel.PropertyChanged += OnProjectionKindPropertyChanged;

			// Every group is added whatever the kind; unused groups are hidden afterwards rather
			// than left out.
			paramCassiniSoldner = GetPropertyDefinitions(PropertyDefinitionKeys.CassiniSoldnerOriginCoordinateGroup);
			propertyDefs.AddRange(paramCassiniSoldner);

			paramDoubleStereographic = GetPropertyDefinitions(PropertyDefinitionKeys.DoubleStereographicOriginCoordinateGroup);
			propertyDefs.AddRange(paramDoubleStereographic);

			paramLambert = GetPropertyDefinitions(PropertyDefinitionKeys.LambertOriginCoordinateGroup);
			propertyDefs.AddRange(paramLambert);

			paramLambert2 = GetPropertyDefinitions(PropertyDefinitionKeys.Lambert2OriginCoordinateGroup);
			propertyDefs.AddRange(paramLambert2);

			paramMercator = GetPropertyDefinitions(PropertyDefinitionKeys.MercatorOriginCoordinateGroup);
			propertyDefs.AddRange(paramMercator);

			paramObliqueMercator = GetPropertyDefinitions(PropertyDefinitionKeys.ObliqueMercatorOriginCoordinateGroup);
			propertyDefs.AddRange(paramObliqueMercator);

			paramPolarStereographic = GetPropertyDefinitions(PropertyDefinitionKeys.PolarStereographicOriginCoordinateGroup);
			propertyDefs.AddRange(paramPolarStereographic);

			paramRectifiedSkewedOrthometric = GetPropertyDefinitions(PropertyDefinitionKeys.RectifiedSkewedOrthometricOriginCoordinateGroup);
			propertyDefs.AddRange(paramRectifiedSkewedOrthometric);

			paramTransverseMercator = GetPropertyDefinitions(PropertyDefinitionKeys.TransverseMercatorOriginCoordinateGroup);
			propertyDefs.AddRange(paramTransverseMercator);

			paramTransverseMercatorSrs = GetPropertyDefinitions(PropertyDefinitionKeys.TransverseMercatorSrsOriginCoordinateGroup);
			propertyDefs.AddRange(paramTransverseMercatorSrs);

			paramUtm = GetPropertyDefinitions(PropertyDefinitionKeys.UtmOriginCoordinateGroup);
			propertyDefs.AddRange(paramUtm);

			// Must follow the assignment of all eleven lists, because it sets visibility on each
			// of them.
			UpdateProjectionParametersDisplay(projectionViewModel.ProjectionKind);

			// Applies the same read-only flag to every group and to the false easting/northing
			// rows, hidden ones included.
			SetAllProjectionParametersReadOnlyProperty(projectionViewModel.IsPredefined);

			return propertyDefs;
		}

		/// <summary>
		/// Determines whether this instance can modify the current projection.
		/// </summary>
		private bool CanModify()
		{
			// No view model means GetPropertyDefinitions has not found one, so nothing can be
			// changed.
			if (projectionViewModel == null)
			{
				return false;
			}
			// Predefined and customized projections are both treated as not editable here.
			if (projectionViewModel.IsPredefined || projectionViewModel.ProjectionKind == ProjectionKind.Customized)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Does not look at which property changed; any notification re-applies visibility for the
		/// current kind.
		/// </summary>
		private void OnProjectionKindPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (projectionViewModel == null)
			{
				return;
			}

			UpdateProjectionParametersDisplay(projectionViewModel.ProjectionKind);
		}

		/// <summary>
		/// The flag goes onto each definition in every list, so a later kind switch shows rows that
		/// already carry the right state.
		/// </summary>
		private void SetAllProjectionParametersReadOnlyProperty(bool isReadOnly)
		{
			SetReadOnlyProperty(paramLambert, isReadOnly);
			SetReadOnlyProperty(paramLambert2, isReadOnly);
			SetReadOnlyProperty(paramMercator, isReadOnly);
			SetReadOnlyProperty(paramDoubleStereographic, isReadOnly);
			SetReadOnlyProperty(paramTransverseMercator, isReadOnly);
			SetReadOnlyProperty(paramObliqueMercator, isReadOnly);
			SetReadOnlyProperty(paramRectifiedSkewedOrthometric, isReadOnly);
			SetReadOnlyProperty(paramTransverseMercatorSrs, isReadOnly);
			SetReadOnlyProperty(paramCassiniSoldner, isReadOnly);
			SetReadOnlyProperty(paramPolarStereographic, isReadOnly);
			SetReadOnlyProperty(paramUtm, isReadOnly);
			SetReadOnlyProperty(falseEastingNorthingDefinitions, isReadOnly);
		}

		/// <summary>
		/// Hides or shows every list at once, the false easting/northing rows included.
		/// </summary>
		private void SetAllProjectionParametersVisibility(bool visibility)
		{
			PropertyViewModel.SetVisibility(falseEastingNorthingDefinitions, visibility);
			PropertyViewModel.SetVisibility(paramCassiniSoldner, visibility);
			PropertyViewModel.SetVisibility(paramDoubleStereographic, visibility);
			PropertyViewModel.SetVisibility(paramLambert, visibility);
			PropertyViewModel.SetVisibility(paramLambert2, visibility);
			PropertyViewModel.SetVisibility(paramMercator, visibility);
			PropertyViewModel.SetVisibility(paramObliqueMercator, visibility);
			PropertyViewModel.SetVisibility(paramPolarStereographic, visibility);
			PropertyViewModel.SetVisibility(paramRectifiedSkewedOrthometric, visibility);
			PropertyViewModel.SetVisibility(paramTransverseMercator, visibility);
			PropertyViewModel.SetVisibility(paramTransverseMercatorSrs, visibility);
			PropertyViewModel.SetVisibility(paramUtm, visibility);
		}

		/// <summary>
		/// Sets the flag on each definition in turn; the caller's lists must not be null.
		/// </summary>
		private void SetReadOnlyProperty(IEnumerable<PropertyDefinition> propertyDefinitions, bool isReadOnly)
		{
			foreach (var propertyDefinition in propertyDefinitions)
			{
				propertyDefinition.IsReadOnly = isReadOnly;
			}
		}

		/// <summary>
		/// The ten kinds listed first show the false easting/northing rows; Utm, Customized and any
		/// unlisted kind hide them.
		/// </summary>
		private void UpdateProjectionFalseEastingNorthingDefinitionsVisibility(ProjectionKind projectionKind)
		{
			switch (projectionKind)
			{
				case ProjectionKind.Lambert:
				case ProjectionKind.Lambert2:
				case ProjectionKind.Mercator:
				case ProjectionKind.DoubleStereographic:
				case ProjectionKind.ObliqueMercator:
				case ProjectionKind.CassiniSoldner:
				case ProjectionKind.PolarStereographic:
				case ProjectionKind.TransverseMercator:
				case ProjectionKind.TransverseMercatorSRS:
				case ProjectionKind.RectifiedSkewedOrthometric:
					PropertyViewModel.SetVisibility(falseEastingNorthingDefinitions, true);
					return;
				case ProjectionKind.Utm:
				case ProjectionKind.Customized:
				default:
					PropertyViewModel.SetVisibility(falseEastingNorthingDefinitions, false);
					return;
			}
		}

		/// <summary>
		/// Hides everything first, then re-shows the false easting/northing rows and one group. For
		/// example, Lambert ends with the false rows and paramLambert visible, while Customized
		/// ends with every parameter hidden.
		/// </summary>
		private void UpdateProjectionParametersDisplay(ProjectionKind projectionKind)
		{
			// This must come before the false easting/northing update, since it hides those rows
			// too and would undo it.
			SetAllProjectionParametersVisibility(false);
			UpdateProjectionFalseEastingNorthingDefinitionsVisibility(projectionKind);

			// Customized has no case here, so it falls through with every group left hidden.
			switch (projectionKind)
			{
				case ProjectionKind.CassiniSoldner:
					PropertyViewModel.SetVisibility(paramCassiniSoldner, true);
					return;

				case ProjectionKind.DoubleStereographic:
					PropertyViewModel.SetVisibility(paramDoubleStereographic, true);
					return;

				case ProjectionKind.Lambert:
					PropertyViewModel.SetVisibility(paramLambert, true);
					return;

				case ProjectionKind.Lambert2:
					PropertyViewModel.SetVisibility(paramLambert2, true);
					return;

				case ProjectionKind.Mercator:
					PropertyViewModel.SetVisibility(paramMercator, true);
					return;

				case ProjectionKind.ObliqueMercator:
					PropertyViewModel.SetVisibility(paramObliqueMercator, true);
					return;

				case ProjectionKind.PolarStereographic:
					PropertyViewModel.SetVisibility(paramPolarStereographic, true);
					return;
				case ProjectionKind.RectifiedSkewedOrthometric:
					PropertyViewModel.SetVisibility(paramRectifiedSkewedOrthometric, true);
					return;

				case ProjectionKind.TransverseMercator:
					PropertyViewModel.SetVisibility(paramTransverseMercator, true);
					return;
				case ProjectionKind.TransverseMercatorSRS:
					PropertyViewModel.SetVisibility(paramTransverseMercatorSrs, true);
					return;

				// Utm shows its own group, but the false easting/northing rows stay hidden from
				// the earlier step.
				case ProjectionKind.Utm:
					PropertyViewModel.SetVisibility(paramUtm, true);
					return;
			}
		}

		#endregion
	}
}
