/*
 * Backing state for the stereo pair view model: technical point, active flag, image observations
 * and the two error values. Each setter returns early on an unchanged value and otherwise raises a
 * property-changed event. Equality with another stereo pair is delegated to
 * StereoPairMetadata.AreEqual.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model.Windows;
namespace Alrinor.Sprout.Dom.Windows.Imaging.Applications
{
	public partial class StereoPairViewModel
	{
		private ITechnicalPoint technicalPoint;
		private bool isActive;
		/// <summary>
		/// Gets or sets the Technical point that represents the control point.
		/// </summary>
		public ITechnicalPoint TechnicalPoint
		{
			get { return technicalPoint; }
			set
			{
				if (value == technicalPoint)
					return;
				technicalPoint = value;
				// Name is read from this point's id, so replacing the point changes the shown
				// name.
				RaisePropertyChangedEvent("Name");
			}
		}

		public bool IsActive 
		{ 
			get
			{ 
				return isActive;
			} 
			set 
			{ 
				if (value == isActive)
				{
					return;
				}
				isActive = value;
				RaisePropertyChangedEvent("IsActive");
			} 
		}

		private List<IImageObservation> imageObservations;
		/// <inheritdoc/>
		public List<IImageObservation> ImageObservations
		{
			get
			{ 
				return imageObservations;
			}
			private set
			{
				// List<T> does not override Equals, so this compares references: refilling the
				// same list instance raises no event.
				if (!Equals(value, imageObservations))
				{
					imageObservations = value;
					RaisePropertyChangedEvent("ImageObservations");
				}
			} 
		}

		private Vector3D controlPointError;
		public Vector3D ControlPointError
		{
			get
			{
				return controlPointError;
			}
			set
			{
				if (Equals(value, controlPointError))
				{
					return;
				}
				controlPointError = value;
				RaisePropertyChangedEvent("ControlPointError"); 
			} 
		}

		private double meanReprojectionError;

		/// <summary>
		/// Gets or sets the mean reprojection error.
		/// </summary>
		public double MeanReprojectionError
		{
			get
			{
				return meanReprojectionError;
			}
			set
			{
				// Object.Equals on doubles treats NaN as equal to NaN, so assigning NaN again
				// stays silent.
				if (Equals(value, meanReprojectionError))
				{
					return;
				}
				meanReprojectionError = value;
				RaisePropertyChangedEvent("MeanReprojectionError"); 
			} 
		}

		public bool Equals(IStereoPair other) 
		{
			// Uses the same comparison that finds this pair in the ground control point lists.
			return StereoPairMetadata.AreEqual(this, other);
		}
	}
}
