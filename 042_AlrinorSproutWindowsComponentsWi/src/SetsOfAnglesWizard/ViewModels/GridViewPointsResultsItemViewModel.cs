/*
 * Holds one row of the sets-of-angles results grid for a single target point. The constructor
 * hands the target to SetTarget, which first clears the row through ResetTarget and then copies
 * the reduced distances, angles and standard deviations from the target's Reduced result. It
 * counts the active observations as Sets and builds an ExtendedPosition from the setup's technical
 * point, which the three ordinate properties read from. All setters are private and SetTarget is
 * called only from the constructor, so a row's values are fixed once it is built.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels
{
	public class GridViewPointsResultsItemViewModel : PropertyChangedBase
	{
		private readonly IDocumentContext documentContext;
		/// <summary>
		/// Stays null until SetTarget finds a technical point; while it is null, each ordinate
		/// property returns NaN.
		/// </summary>
		private ExtendedPosition extendedPosition;
		private double horizontalAngle;
		private double horizontalDistance;
		private bool isEnabled;
		private readonly String pointId;
		private double sdHorizontalAngle;
		private double sdHorizontalDistance;
		private double sdSlopeDistance;
		private double sdVerticalAngle;
		private double sdVerticalDistance;
		private int sets;
		private double slopeDistance;
		private ITPSSetsOfAnglesTarget target;
		private readonly ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication;
		private double verticalAngle;
		private double verticalDistance;

		/// <summary>
		/// A null target yields a disabled row with every value NaN and Sets 0. The application is
		/// read only when the target has a Reduced result; pointId is stored without any check.
		/// </summary>
		public GridViewPointsResultsItemViewModel(IDocumentContext documentContext, string pointId, ITPSSetsOfAnglesTarget target, ITPSSetsOfAnglesApplication tpsSetsOfAnglesApplication)
		{
			if (documentContext == null)
				throw new ArgumentNullException("documentContext");

			this.documentContext = documentContext;
			this.pointId = pointId;
			this.tpsSetsOfAnglesApplication = tpsSetsOfAnglesApplication;
			SetTarget(target);
		}
		/// <summary>
		/// The documentContext test always passes, because the constructor rejects null, so NaN
		/// here means only that no technical point was found.
		/// </summary>
		public double FirstOrdinate
		{
			get
			{
				if(documentContext != null)
				{
					var extendedPosition1 = extendedPosition;
					if(extendedPosition1 != null)
						return extendedPosition1.FirstValue;
				}
				return double.NaN;
			}
		}
		public double HorizontalAngle
		{
			get => horizontalAngle;
			private set
			{
				horizontalAngle = value;
			}
		}
		public double HorizontalDistance
		{
			get => horizontalDistance;
			private set
			{
				horizontalDistance = value;
			}
		}
		public bool IsEnabled
		{
			get => isEnabled;
			private set
			{
				isEnabled = value;
			}
		}
		public string PointId => pointId;
		public double SdHorizontalAngle
		{
			get => sdHorizontalAngle;
			private set
			{
				sdHorizontalAngle = value;
			}
		}
		public double SdHorizontalDistance
		{
			get => sdHorizontalDistance;
			private set
			{
				sdHorizontalDistance = value;
			}
		}
		public double SdSlopeDistance
		{
			get => sdSlopeDistance;
			private set
			{
				sdSlopeDistance = value;
			}
		}
		public double SdVerticalAngle
		{
			get => sdVerticalAngle;
			private set
			{
				sdVerticalAngle = value;
			}
		}
		public double SdVerticalDistance
		{
			get => sdVerticalDistance;
			private set
			{
				sdVerticalDistance = value;
			}
		}
		public double SecondOrdinate
		{
			get
			{
				if(documentContext != null)
				{
					var extendedPosition1 = extendedPosition;
					if(extendedPosition1 != null)
						return extendedPosition1.SecondValue;
				}
				return double.NaN;
			}
		}
		/// <summary>
		/// Number of active observations of the target; it stays 0 when the target has no reduced
		/// result.
		/// </summary>
		public int Sets
		{
			get => sets;
			private set
			{
				sets = value;
			}
		}
		public double SlopeDistance
		{
			get => slopeDistance;
			private set
			{
				slopeDistance = value;
			}
		}
		public ITPSSetsOfAnglesTarget Target
		{
			get => target;
			private set
			{
				target = value;
			}
		}
		public double ThirdOrdinate
		{
			get
			{
				if (documentContext != null)
				{
					var extendedPosition1 = extendedPosition;
					if (extendedPosition1 != null)
						return extendedPosition1.ThirdValue;
				}
				return double.NaN;
			}
		}
		public ITPSSetsOfAnglesApplication TPSSetsOfAnglesApplication => tpsSetsOfAnglesApplication;
		public double VerticalAngle
		{
			get => verticalAngle;
			private set
			{
				verticalAngle = value;
			}
		}
		public double VerticalDistance
		{
			get => verticalDistance;
			private set
			{
				verticalDistance = value;
			}
		}
		/// <summary>
		/// Puts the row into its empty state, with NaN marking every missing measurement, so that
		/// any early return in SetTarget leaves consistent values.
		/// </summary>
		private void ResetTarget()
		{
			IsEnabled = false;

			if(documentContext != null)
				extendedPosition = null;

			Sets = 0;

			HorizontalDistance = double.NaN;
			VerticalDistance = double.NaN;
			SlopeDistance = double.NaN;
			HorizontalAngle = double.NaN;
			VerticalAngle = double.NaN;
			SdHorizontalDistance = double.NaN;
			SdVerticalDistance = double.NaN;
			SdSlopeDistance = double.NaN;
			SdHorizontalAngle = double.NaN;
			SdVerticalAngle = double.NaN;
		}
		/// <summary>
		/// Reset runs first so the early returns below leave defaults rather than stale values.
		/// IsEnabled follows the target's IsActive flag even when no reduced result exists.
		/// </summary>
		private void SetTarget(ITPSSetsOfAnglesTarget newTPSSetsOfAnglesTarget)
		{
			ResetTarget();

			Target = newTPSSetsOfAnglesTarget;

			if(newTPSSetsOfAnglesTarget == null)
				return;

			IsEnabled = Target.IsActive;

			if (newTPSSetsOfAnglesTarget.Reduced == null)
				return;

			// When ReducedOrientation is NaN, the orientation falls back to 0 so the angle stays
			// unrotated instead of turning NaN; for example, a reduced angle of 1.2 with a NaN
			// orientation stays 1.2.
			double orientation = 0.0;

			if (!double.IsNaN(TPSSetsOfAnglesApplication.ReducedOrientation))
				orientation = TPSSetsOfAnglesApplication.ReducedOrientation;

			HorizontalDistance = newTPSSetsOfAnglesTarget.Reduced.HorizontalDistance;
			VerticalDistance = newTPSSetsOfAnglesTarget.Reduced.VerticalDistance;
			SlopeDistance = newTPSSetsOfAnglesTarget.Reduced.SlopeDistance;
			// The orientation is subtracted and the result (radians, as every reduced value) is
			// brought back into one full turn by ToAngle; for example 0.1 - 6.2 comes back as
			// about 0.183.
			HorizontalAngle =
				Math.Units.UnitExtensions.ToAngle(newTPSSetsOfAnglesTarget.Reduced.HorizontalAngle - orientation, AngularUnit.Radians);

			VerticalAngle = newTPSSetsOfAnglesTarget.Reduced.VerticalAngle;
			SdHorizontalDistance = newTPSSetsOfAnglesTarget.Reduced.SdHorizontalDistance;
			SdVerticalDistance = newTPSSetsOfAnglesTarget.Reduced.SdVerticalDistance;
			SdSlopeDistance = newTPSSetsOfAnglesTarget.Reduced.SdSlopeDistance;
			SdHorizontalAngle = newTPSSetsOfAnglesTarget.Reduced.SdHorizontalAngle;
			SdVerticalAngle = newTPSSetsOfAnglesTarget.Reduced.SdVerticalAngle;

			// For example, four observations with three active give Sets = 3; inactive
			// observations are not counted.
			Sets = newTPSSetsOfAnglesTarget.Observations.Count(obs => obs.IsActive);

			// The ?. only guards against a null Target. A Target that is not an ISetup makes the
			// cast throw InvalidCastException.
			ITechnicalPoint technicalPoint = ((ISetup)newTPSSetsOfAnglesTarget.Reduced.Target)?.TechnicalPoint;
			if (technicalPoint != null)
				extendedPosition = new ExtendedPosition(technicalPoint, documentContext.Perspective);
		}
	}
}
