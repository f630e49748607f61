using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	internal sealed class TraversePresenter : EntityPresenter<ITPSTraverseApplication>
	{
		#region Fields

		private PropertyDefinition eastingProperty;
		private PropertyDefinition ellipsoidalHeightProperty;
		private PropertyDefinition geoidSeparationProperty;
		private PropertyDefinition northingProperty;
		private PropertyDefinition orginEast;
		private PropertyDefinition orginNorth;
		private PropertyDefinition shiftEastingProperty;
		private PropertyDefinition shiftNorthingProperty;

		#endregion

		#region Constructors

		public TraversePresenter( PropertyGridViewModel propertyViewModel ) : base( propertyViewModel )
		{}

		#endregion

		#region Public methods

		public override List<PropertyDefinition> GetPropertyDefinitions()
		{
			var allPropertyDefinitions = this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_Output );

			switch( this.ViewModel.Parameter.AdjustmentMethod )
			{
				case TPSTraverseAdjustmentMethod.Helmert2D:
					allPropertyDefinitions.AddRange( this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_Helmert2D ) );
					break;

				case TPSTraverseAdjustmentMethod.Helmert3D:
					allPropertyDefinitions.AddRange( this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_Helmert3D ) );
					break;

				case TPSTraverseAdjustmentMethod.CompassRule:
				case TPSTraverseAdjustmentMethod.LeastSquares:
					allPropertyDefinitions.AddRange( this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_Adjustment ) );
					break;

				// Any method not listed above, including values added to the enum later, falls
				// back to the origin group.
				default:
					allPropertyDefinitions.AddRange( this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_Origin ) );
					break;
			}

			// These lookups return null when the chosen method's group has no such key, so the
			// shift and origin fields are only set for the methods whose groups define them.
			this.shiftEastingProperty = allPropertyDefinitions.FirstOrDefault( d => PropertyDefinitionIdentifier.GetKey( d )?.Equals( PropertyDefinitionKeys.PropertyKey_Shift_Easting ) == true );
			this.shiftNorthingProperty = allPropertyDefinitions.FirstOrDefault( d => PropertyDefinitionIdentifier.GetKey( d )?.Equals( PropertyDefinitionKeys.PropertyKey_Shift_Northing ) == true );
			this.orginEast = allPropertyDefinitions.FirstOrDefault( d => PropertyDefinitionIdentifier.GetKey( d )?.Equals( PropertyDefinitionKeys.PropertyKey_Origin_East ) == true );
			this.orginNorth = allPropertyDefinitions.FirstOrDefault( d => PropertyDefinitionIdentifier.GetKey( d )?.Equals( PropertyDefinitionKeys.PropertyKey_Origin_North ) == true );

			// The scale row is shown only when a scale other than 1 was applied, and never for
			// Helmert3D.
			if( !MathPrecision.AlmostEqual( this.ViewModel.AppliedHorizontalDistanceScale, 1.0 ) &&
				( this.ViewModel.Parameter.AdjustmentMethod != TPSTraverseAdjustmentMethod.Helmert3D ) )
				allPropertyDefinitions.Add( this.GetPropertyDefinition( PropertyDefinitionKeys.PropertyGroup_Scale ) );

			allPropertyDefinitions.AddRange( this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_FinalPoint ) );

			var finalCoordinateProperties = this.GetPropertyDefinitions( PropertyDefinitionKeys.PropertyGroup_FinalCoordinate ); 
			// The final coordinate group is assumed to hold at least two definitions, easting
			// first and northing second; a shorter group throws here.
			this.eastingProperty = finalCoordinateProperties[ 0 ];
			this.northingProperty = finalCoordinateProperties[ 1 ];
            allPropertyDefinitions.AddRange( finalCoordinateProperties );

			this.geoidSeparationProperty = this.GetPropertyDefinition( PropertyDefinitionKeys.PropertyGroup_GeoidSeparation );
			this.ellipsoidalHeightProperty = this.GetPropertyDefinition( PropertyDefinitionKeys.PropertyGroup_EllipsoidalHeight );
			allPropertyDefinitions.Add( this.ellipsoidalHeightProperty );
			allPropertyDefinitions.Add( this.geoidSeparationProperty );

			// The wizard button is registered only while the TPS processing feature can be checked
			// out, so without that license the category has no button.
			if( LicenseManager.Instance.TryCheckOut( Product.Features.Processing_TPS ) )
            {
#if OTHER_DOMAIN_VERSION
				this.RegisterCategoryButton( ApplicationCommand.Create( ApplicationCommands.TPSAdjustCommand ), new TPSTraverseApplicationParameters( this.DocumentContext, new[] { ObjectProvider<TPSTraverseApplication>.TryCreate( ( (DomainViewModelBase)(TPSTraverseApplicationViewModel)this.ViewModel ).BoxedObject ) } ), tooltip: Resources.Tooltip_OpenTraverseWizard );
#endif
			}

			//Clear the initial validation that was created when the ViewModel was created
			//since the TPSTraverseApplication cannot calculate it's closure error yet.
			if( this.ViewModel is IValidationAggregator aggregator && aggregator.ValidationContext is ValidationContext validationContext )
			{
				foreach( var rule in validationContext.ValidationRules )
				{
					// Rules rooted at the traverse view model itself are kept; only validations on
					// other validators are cleared.
					if( rule.ValidationRoot is IDataValidator validator && !( rule.ValidationRoot is TPSTraverseApplicationViewModel ) )
						validationContext.ClearValidationsOnTarget( validator );
				}
			}

			// Order matters: output, method group, optional scale, final point, final coordinates,
			// then ellipsoidal height before geoid separation.
			return allPropertyDefinitions;
		}

		#endregion

		#region Protected methods

		protected override void OnPresenterAttached()
		{
			base.OnPresenterAttached();
			// Both refresh steps read the field references set in GetPropertyDefinitions, so that
			// method must have run before the presenter is attached.
			this.RefreshCoordinateProperties( this.DocumentContext.CoordinateSystemSettings.Current );
			this.UpdateCoordinateOrder( this.DocumentContext.CoordinateSystemSettings.Current );
		}

		protected override void OnProjectSettingsChanged()
		{
			// Settings are read before the base handler runs, so both refresh steps use the same
			// snapshot.
			var settings = this.DocumentContext.CoordinateSystemSettings.Current;
			base.OnProjectSettingsChanged();

			this.RefreshCoordinateProperties( settings );
			this.UpdateCoordinateOrder( settings );
		}

		#endregion Protected methods

		#region Private methods

		/// <summary>
		/// The two height rows are visible only when coordinates are shown grid only; every other
		/// display mode hides them.
		/// </summary>
		private void RefreshCoordinateProperties( ICoordinateSystemSettings settings )
		{
			if( settings.CoordinateDisplay == CoordinateDisplay.GridOnly )
			{
				this.PropertyViewModel.SetVisibility( this.geoidSeparationProperty, true );
				this.PropertyViewModel.SetVisibility( this.ellipsoidalHeightProperty, true );
				return;
			}

			this.PropertyViewModel.SetVisibility( this.geoidSeparationProperty, false );
			this.PropertyViewModel.SetVisibility( this.ellipsoidalHeightProperty, false );
		}

		private void UpdateCoordinateOrder( ICoordinateSystemSettings settings )
		{
			// Any order other than EastingNorthing puts northing first, for the final coordinates,
			// the shift and the origin pairs alike.
			if( settings.CoordinateOrder != CoordinateOrder.EastingNorthing )
			{
				EnsurePropertyOrder( this.northingProperty, this.eastingProperty );
				EnsurePropertyOrder( this.shiftNorthingProperty, this.shiftEastingProperty );
				EnsurePropertyOrder( this.orginNorth, this.orginEast );
			}
			else
			{
				EnsurePropertyOrder( this.eastingProperty, this.northingProperty );
				EnsurePropertyOrder( this.shiftEastingProperty, this.shiftNorthingProperty );
				EnsurePropertyOrder( this.orginEast, this.orginNorth );
			}
		}

		#endregion
	}
}
