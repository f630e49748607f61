/*
 * Holds one row of a control point pair grid. SetControlPointPair first resets every shown value,
 * then copies ids, translated roles, image keys and perspective-converted coordinates from the
 * pair's destination and source points. The coordinate order decides whether easting or northing
 * is shown first. Edits flow back the other way: ControlPointUsage, IsActive and the source X/Y
 * setters write straight into the pair or its source position. A source X/Y edit also recomputes
 * IsActive, which overwrites the pair's usage.
 */
using System;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
	public sealed partial class ExtendedControlPointPairGridViewModel : DomainItemViewModel
	{
		/// <summary>
		/// Chooses the column order for positions and residuals. An order other than Global or
		/// Local leaves the first and second columns at NaN from Reset.
		/// </summary>
		private readonly CoordinateOrder coordinateOrder;

		/// <summary>
		/// When null, the destination coordinate columns and residuals keep their NaN values from
		/// Reset.
		/// </summary>
		private readonly IPerspective destinationPerspective;

		/// <summary>
		/// When null, the source coordinate columns keep their NaN values from Reset.
		/// </summary>
		private readonly IPerspective sourcePerspective;

		private ControlPointUsage controlPointUsage;

		/// <summary>
		/// After loading, true for any pair usage other than Used.
		/// </summary>
		private bool isActive;

		private IControlPointPair controlPointPair;

		private string controlPointUsageDisplayName;

		private readonly EnumViewModel controlPointUsages;

		private string destinationImageKey;

		private IControlPoint destinationPoint;

		private string destinationPointId;

		private string destinationPointRole;

		private IPosition destinationPosition;

		private double destinationPositionFirstValue;

		private double destinationPositionSecondValue;

		private double destinationPositionThirdValue;

		private double destinationResidualFirstValue;

		private double destinationResidualSecondValue;

		private double destinationResidualThirdValue;

		private string sourceImageKey;

		private IControlPoint sourcePoint;

		private string sourcePointId;

		private string sourcePointRole;

		private IPosition sourcePosition;

		private double sourcePositionFirstValue;

		private double sourcePositionSecondValue;

		private double sourcePositionThirdValue;

		/// <summary>
		/// False when either source coordinate is NaN. This includes having no source position,
		/// because the X and Y getters then return NaN.
		/// </summary>
		public bool CanChangeUsage
		{
			get
			{
				if (double.IsNaN(SourcePositionX))
				{
					return false;
				}
				if (double.IsNaN(SourcePositionY))
				{
					return false;
				}
				return true;
			}
		}

		public IControlPointPair ControlPointPair
		{
			get
			{
				return controlPointPair;
			}
			private set
			{
				controlPointPair = value;
			}
		}

		public ControlPointUsage ControlPointUsage
		{
			get
			{
				return controlPointUsage;
			}
			// Writes the new usage through to the pair, so ControlPointPair must be set before
			// this is used.
			set
			{
				if (!object.Equals(value, controlPointUsage))
				{
					controlPointUsage = value;
					ControlPointPair.ControlPointUsage = controlPointUsage;
					NotifyOfPropertyChange("ControlPointUsage");
				}
			}
		}

		public string ControlPointUsageDisplayName
		{
			get
			{
				return controlPointUsageDisplayName;
			}
			// None of the private setters in this class raise a change notification.
			private set
			{
				controlPointUsageDisplayName = value;
			}
		}

		public EnumViewModel ControlPointUsages
		{
			get
			{
				return controlPointUsages;
			}
		}

		public string DestinationImageKey
		{
			get
			{
				return destinationImageKey;
			}
			private set
			{
				destinationImageKey = value;
			}
		}

		public IControlPoint DestinationPoint
		{
			get
			{
				return destinationPoint;
			}
			private set
			{
				destinationPoint = value;
			}
		}

		public string DestinationPointId
		{
			get
			{
				return destinationPointId;
			}
			private set
			{
				destinationPointId = value;
			}
		}

		public string DestinationPointRole
		{
			get
			{
				return destinationPointRole;
			}
			private set
			{
				destinationPointRole = value;
			}
		}

		public IPosition DestinationPosition
		{
			get
			{
				return destinationPosition;
			}
			private set
			{
				destinationPosition = value;
			}
		}

		public double DestinationPositionFirstValue
		{
			get
			{
				return destinationPositionFirstValue;
			}
			private set
			{
				destinationPositionFirstValue = value;
			}
		}

		public double DestinationPositionSecondValue
		{
			get
			{
				return destinationPositionSecondValue;
			}
			private set
			{
				destinationPositionSecondValue = value;
			}
		}

		public double DestinationPositionThirdValue
		{
			get
			{
				return destinationPositionThirdValue;
			}
			private set
			{
				destinationPositionThirdValue = value;
			}
		}

		public double DestinationResidualFirstValue
		{
			get
			{
				return destinationResidualFirstValue;
			}
			private set
			{
				destinationResidualFirstValue = value;
			}
		}

		public double DestinationResidualSecondValue
		{
			get
			{
				return destinationResidualSecondValue;
			}
			private set
			{
				destinationResidualSecondValue = value;
			}
		}

		public double DestinationResidualThirdValue
		{
			get
			{
				return destinationResidualThirdValue;
			}
			private set
			{
				destinationResidualThirdValue = value;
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
				if (!object.Equals(isActive, value))
				{
					isActive = value;
					// Setting IsActive overwrites the pair's usage with Check (true) or Used
					// (false), whatever the usage was before. The controlPointUsage field is kept
					// in step and the ControlPointUsage property is notified.
					controlPointUsage = (isActive ? ControlPointUsage.Check : ControlPointUsage.Used);
					ControlPointPair.ControlPointUsage = controlPointUsage;
					ControlPointUsageDisplayName = EnumTranslationProvider.GetTranslation(controlPointUsage);
					NotifyOfPropertyChange("IsActive");
					NotifyOfPropertyChange("ControlPointUsage");
					NotifyOfPropertyChange("ControlPointUsageDisplayName");
				}
			}
		}

		public string SourceImageKey
		{
			get
			{
				return sourceImageKey;
			}
			private set
			{
				sourceImageKey = value;
			}
		}

		public IControlPoint SourcePoint
		{
			get
			{
				return sourcePoint;
			}
			private set
			{
				sourcePoint = value;
			}
		}

		public string SourcePointId
		{
			get
			{
				return sourcePointId;
			}
			private set
			{
				sourcePointId = value;
			}
		}

		public string SourcePointRole
		{
			get
			{
				return sourcePointRole;
			}
			private set
			{
				sourcePointRole = value;
			}
		}

		public IPosition SourcePosition
		{
			get
			{
				return sourcePosition;
			}
			private set
			{
				sourcePosition = value;
			}
		}

		public double SourcePositionFirstValue
		{
			get
			{
				return sourcePositionFirstValue;
			}
			private set
			{
				sourcePositionFirstValue = value;
			}
		}

		public double SourcePositionSecondValue
		{
			get
			{
				return sourcePositionSecondValue;
			}
			private set
			{
				sourcePositionSecondValue = value;
			}
		}

		public double SourcePositionThirdValue
		{
			get
			{
				return sourcePositionThirdValue;
			}
			private set
			{
				sourcePositionThirdValue = value;
			}
		}

		/// <summary>
		/// NaN stands for a missing source position, so CanChangeUsage and IsActive treat the row
		/// as unusable.
		/// </summary>
		public double SourcePositionX
		{
			get
			{
				IPosition sourcePosition = SourcePosition;
				if (sourcePosition == null)
				{
					return double.NaN;
				}
				return sourcePosition.X;
			}
			set
			{
				// object.Equals on boxed doubles treats NaN as equal to NaN, so writing NaN over
				// NaN does nothing. With no SourcePosition the edit is ignored.
				if (SourcePosition != null && !object.Equals(SourcePosition.X, value))
				{
					SourcePosition.X = value;
					// For example, setting X to 12.5 while Y is NaN makes IsActive false and the
					// usage Used; once Y also gets a number, the usage becomes Check.
					IsActive = !double.IsNaN(SourcePosition.X) && !double.IsNaN(SourcePosition.Y);
					NotifyOfPropertyChange("SourcePositionX");
					NotifyOfPropertyChange("CanChangeUsage");
					NotifyOfPropertyChange("SourcePosition");
				}
			}
		}

		public double SourcePositionY
		{
			get
			{
				IPosition sourcePosition = SourcePosition;
				if (sourcePosition == null)
				{
					return double.NaN;
				}
				return sourcePosition.Y;
			}
			set
			{
				// Same rules as the X setter: a NaN written over NaN or a null position is
				// ignored, and IsActive is recomputed from both coordinates.
				if (SourcePosition != null && !object.Equals(SourcePosition.Y, value))
				{
					SourcePosition.Y = value;
					IsActive = !double.IsNaN(SourcePosition.X) && !double.IsNaN(SourcePosition.Y);
					NotifyOfPropertyChange("SourcePositionY");
					NotifyOfPropertyChange("CanChangeUsage");
					NotifyOfPropertyChange("SourcePosition");
				}
			}
		}

		/// <summary>
		/// Reads the residual vector from the pair, so ControlPointPair must not be null.
		/// </summary>
		public void UpdateResidualsControlPointPair()
		{
			Vector3D destinationResidual = ControlPointPair.DestinationResidual;
			CoordinateOrder coordinateOrder = this.coordinateOrder;
			// Global shows residual Y first and X second, Local the reverse. Any other order
			// leaves the first two columns unchanged, while Z is always written third.
			if (coordinateOrder == CoordinateOrder.Global)
			{
				DestinationResidualFirstValue = destinationResidual.Y;
				DestinationResidualSecondValue = destinationResidual.X;
			}
			else if (coordinateOrder == CoordinateOrder.Local)
			{
				DestinationResidualFirstValue = destinationResidual.X;
				DestinationResidualSecondValue = destinationResidual.Y;
			}
			DestinationResidualThirdValue = destinationResidual.Z;
		}

		/// <summary>
		/// Blanks every displayed value to an empty string, null or NaN. isActive is cleared
		/// through the field, so the IsActive setter does not run and the pair's usage is not
		/// touched.
		/// </summary>
		private void Reset()
		{
			DestinationPointId = string.Empty;
			SourcePointId = string.Empty;
			DestinationPointRole = string.Empty;
			SourcePointRole = string.Empty;
			DestinationPosition = null;
			SourcePosition = null;
			DestinationImageKey = string.Empty;
			SourceImageKey = string.Empty;
			DestinationPositionFirstValue = double.NaN;
			DestinationPositionSecondValue = double.NaN;
			DestinationPositionThirdValue = double.NaN;
			SourcePositionFirstValue = double.NaN;
			SourcePositionSecondValue = double.NaN;
			SourcePositionThirdValue = double.NaN;
			DestinationResidualFirstValue = double.NaN;
			DestinationResidualSecondValue = double.NaN;
			DestinationResidualThirdValue = double.NaN;
			isActive = false;
		}

		/// <summary>
		/// Reset runs first so that no value from the previous pair survives when the new pair
		/// lacks a point or a perspective. A null pair leaves only the reset values.
		/// </summary>
		private void SetControlPointPair(IControlPointPair newControlPointPair)
		{
			Reset();
			ControlPointPair = newControlPointPair;
			if (ControlPointPair != null)
			{
				// The field is set directly, so the setter does not write the usage back to the
				// pair it came from.
				controlPointUsage = ControlPointPair.ControlPointUsage;
				ControlPointUsageDisplayName = EnumTranslationProvider.GetTranslation(ControlPointPair.ControlPointUsage);
				DestinationPoint = ControlPointPair.DestinationPoint;
				if (DestinationPoint != null)
				{
					DestinationPointId = (string)DestinationPoint.PointId;
					DestinationPointRole = EnumTranslationProvider.GetTranslation(DestinationPoint.PointRole);
					DestinationPosition = (IPosition)DestinationPoint.Position;
					// The image key comes from the document context's perspective representation
					// provider, not from destinationPerspective.
					DestinationImageKey = (string)((DomainItemViewModelContext)base.Context).DocumentContext.Perspective.RepresentationProvider.GetRepresentation(DestinationPoint).ImageKey;
					if (destinationPerspective != null)
					{
						ExtendedPosition extendedPosition = new ExtendedPosition((IPosition)DestinationPoint.Position, null, destinationPerspective);
						// Global shows easting first and northing second, Local the reverse;
						// height always goes third.
						switch (coordinateOrder)
						{
						case CoordinateOrder.Global:
							DestinationPositionFirstValue = extendedPosition.Easting;
							DestinationPositionSecondValue = extendedPosition.Northing;
							break;
						case CoordinateOrder.Local:
							DestinationPositionFirstValue = extendedPosition.Northing;
							DestinationPositionSecondValue = extendedPosition.Easting;
							break;
						}
						DestinationPositionThirdValue = extendedPosition.OrthometricHeight;
						// Residuals are only filled in when a destination point and
						// destinationPerspective are both present.
						UpdateResidualsControlPointPair();
					}
				}
				SourcePoint = ControlPointPair.SourcePoint;
				if (SourcePoint != null)
				{
					SourcePointId = (string)SourcePoint.PointId;
					SourcePointRole = EnumTranslationProvider.GetTranslation(SourcePoint.PointRole);
					SourcePosition = (IPosition)SourcePoint.Position;
					// Uses the same document-context representation provider as the destination
					// image key.
					SourceImageKey = (string)((DomainItemViewModelContext)base.Context).DocumentContext.Perspective.RepresentationProvider.GetRepresentation(SourcePoint).ImageKey;
					if (sourcePerspective != null)
					{
						ExtendedPosition extendedPosition2 = new ExtendedPosition((IPosition)SourcePoint.Position, null, sourcePerspective);
						// Same column rules as the destination: Global puts easting first, Local
						// puts northing first.
						switch (coordinateOrder)
						{
						case CoordinateOrder.Global:
							SourcePositionFirstValue = extendedPosition2.Easting;
							SourcePositionSecondValue = extendedPosition2.Northing;
							break;
						case CoordinateOrder.Local:
							SourcePositionFirstValue = extendedPosition2.Northing;
							SourcePositionSecondValue = extendedPosition2.Easting;
							break;
						}
						SourcePositionThirdValue = extendedPosition2.OrthometricHeight;
					}
				}
				// Set through the field so that the pair's loaded usage is kept. For example, a
				// pair loaded as Check shows active and one loaded as Used shows inactive; the
				// setter would instead overwrite the usage.
				isActive = ControlPointPair.ControlPointUsage != ControlPointUsage.Used;
			}
		}
	}
}
