/*
 * Holds helpers for the stereo pair presenter. One reads the selected code from the technical
 * point. One pushes a newly chosen image intersection mode into the coordinator and recalculates
 * the forward intersection. The rest are predicates that match stereo pairs and image groups
 * against the presented view model.
 */
namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
	using System;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Windows;
	using Caliburn.Micro;
	using Alrinor.Sprout.ComponentModel;
	using Alrinor.Sprout.ComponentModel.Validation;
	using Alrinor.Sprout.ComponentModel.ViewModels;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Coding;
	using Alrinor.Sprout.Dom.Extended;
	using Alrinor.Sprout.Dom.Features;
	using Alrinor.Sprout.Dom.Imaging;
	using Alrinor.Sprout.Dom.Imaging.Applications;
	using Alrinor.Sprout.Dom.Windows;
	using Alrinor.Sprout.Dom.Windows.Coding;
	using Alrinor.Sprout.Dom.Windows.Imaging;
	using Alrinor.Sprout.Dom.Windows.Imaging.Applications;
	using Alrinor.Sprout.Extensions;
	using Alrinor.Sprout.Geometry;
	using Alrinor.Sprout.Geomatics.Contracts.Imaging;
	using Alrinor.Sprout.Interactivity;
	using Alrinor.Sprout.Licensing;
	using Alrinor.Sprout.Math;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Media;
	using Alrinor.Sprout.Model.Windows;
	using Alrinor.Sprout.Operations;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.ViewModels;
	using Alrinor.Sprout.Windows.UserControls.TaskDialog;
	using Alrinor.Sprout.Workspace;

	/// <summary>
	/// Property view presenter for StereoPair domain objects.
	/// </summary>
	internal sealed partial class StereoPairPresenter : EntityPresenter<IStereoPair>,
	                                            IHandle<ModelChangedEventArgs>
	{
		#region Private methods

		/// <summary>
		/// Validates the code.
		/// </summary>
		/// <returns>The validation error.</returns>
		private string ValidateCode()
		{
			// Casts the point to ICodeContainer, which throws if the point does not implement it;
			// the as-cast then yields null whenever the selected code is not a string.
			return ((ICodeContainer)this.technicalPointViewModel.AbstractPoint).SelectedCode as string;
		}

		/// <summary>
		/// Handles the changes of image intersection mode.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Property changed event arguments.</param>
		private void OnIntersectionModeChanged(object sender, PropertyChangedEventArgs e)
		{
			// With no view model there is no selected mode to read, so the coordinator and the
			// intersection stay as they were.
			if (this.stereoPairViewModel == null)
			{
				return;
			}

			this.coordinator.ImageIntersectionMode = this.stereoPairViewModel.SelectedIntersectionMode;
			// Runs after the mode is stored, so the recalculation uses the newly selected mode.
			this.RecalculateForwardIntersection(RemotePointCalculationMode.Calculate);
		}

		#endregion

		#region Delegates

		/// <summary>
		/// The static object.Equals returns true when both sides are null and otherwise defers to
		/// the view model's Equals; the next four predicates repeat this test unchanged.
		/// </summary>
		private bool IsPresentedStereoPair(IStereoPair s) => Equals(this.stereoPairViewModel, s);
		private bool MatchesPresentedStereoPair(IStereoPair s) => Equals(this.stereoPairViewModel, s);
		private bool EqualsPresentedStereoPair(IStereoPair s) => Equals(this.stereoPairViewModel, s);
		private bool IsSameAsPresented(IStereoPair s) => Equals(this.stereoPairViewModel, s);
		private bool IsStereoPairPresented(IStereoPair s) => Equals(this.stereoPairViewModel, s);
		/// <summary>
		/// Image groups match by entity id through the shared comparer instance, not by reference.
		/// </summary>
		private bool IsImageGroup(ImageGroup e) => EntityIdComparer<IImageGroup>.Instance.Equals(this.stereoPairViewModel.ImageGroup, e);

		#endregion
	}
}
