/*
 * Builds one grid row for a level measurement in the level line processing wizard. The constructor
 * hands the shared context to the base row view model and then fills the row from the measurement.
 * Filling first blanks every shown value to NaN, empty text, false or null. It then copies
 * readings, statistics, staff correction and target position from the measurement, and last it
 * sets the tolerance flags from the line parameters. The staff reading goes into at most one of
 * the backsight, intermediate and foresight columns, chosen by measurement kind.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    using Math = System.Math;
	/// <summary>
	/// The view model of a <see cref="ILevelMeasurement"/> in a wizard grid page.
	/// </summary>
    public sealed class WizardLevelMeasurementGridViewModel : WizardLevelBookingSheetGridViewModel
	{
		#region Fields

		/// <summary>
		/// Backing field for LevelMeasurement. It is null when the row was built without a
		/// measurement.
		/// </summary>
		private ILevelMeasurement levelMeasurement;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="WizardLevelMeasurementGridViewModel"/> class.
		/// </summary>
		/// <param name="documentContext">The parent <see cref="IDocumentContext"/>.</param>
		/// <param name="levelMeasurement">The <see cref="ILevelMeasurement"/>.</param>
		/// <param name="representation">The <see cref="EntityRepresentation"/>.</param>
		/// <param name="levelLineApplication">The <see cref="ILevelLineApplication"/>.</param>
		/// <param name="indexLevelSetup">The index of the <see cref="ILevelSetup"/>.</param>
		/// <param name="indexLevelObservation">The index of the <see cref="ILevelObservation"/>.</param>
		/// <param name="toolTip">The tool tip.</param>
		public WizardLevelMeasurementGridViewModel(IDocumentContext documentContext, ILevelMeasurement levelMeasurement, EntityRepresentation representation, ILevelLineApplication levelLineApplication, int indexLevelSetup, int indexLevelObservation, string toolTip)
			: base(documentContext, representation, levelLineApplication, indexLevelSetup, indexLevelObservation, toolTip)
		{
			// Runs after the base constructor, which received the context and the application that
			// the fill step reads through DocumentContext and LevelLineApplication.
			SetLevelMeasurement(levelMeasurement);
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="ILevelMeasurement"/>.
		/// </summary>
		public ILevelMeasurement LevelMeasurement
		{
			get { return levelMeasurement; }
			// The setter is private, so the value is only replaced through SetLevelMeasurement,
			// which always resets the row before assigning.
			private set
			{
				levelMeasurement = value;
			}
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Sets the new <see cref="ILevelMeasurement"/>.
		/// </summary>
		/// <param name="newLevelMeasurement">The new <see cref="ILevelMeasurement"/>.</param>
		private void SetLevelMeasurement(ILevelMeasurement newLevelMeasurement)
		{
			// Blanking first means no value from an earlier measurement survives. For example, a
			// foresight row keeps Backsight as NaN rather than an older reading.
			ResetLevelMeasurement();

			LevelMeasurement = newLevelMeasurement;

			if (LevelMeasurement == null)
			{
				// A null measurement leaves the row fully blank.
				return;
			}

			ApplyEarthCurvatureCorrection = LevelMeasurement.ApplyEarthCurvatureCorrection;
			ApplyEarthCurvatureCorrectionInfo = LevelMeasurement.GetApplyEarthCurvatureCorrectionInfo();
			IsActive = LevelMeasurement.IsActive;
			// A count of zero is shown as NaN, so the cell appears empty instead of showing 0.
			NumberOfMeasurements = LevelMeasurement.NumberOfMeasurements != 0
																	? LevelMeasurement.NumberOfMeasurements
																	: double.NaN;
			Distance = LevelMeasurement.HorizontalDistance;
			var kind = LevelMeasurement.Kind;
			// Short and stakeout kinds share a column with their main kind. Any kind not listed
			// leaves all three reading columns as NaN.
			switch (kind)
			{
			case LevelMeasurementKind.Backsight:
			case LevelMeasurementKind.ShortBacksight:
				Backsight = LevelMeasurement.StaffReading;
				break;
			case LevelMeasurementKind.Intermediate:
			case LevelMeasurementKind.ShortIntermediate:
			case LevelMeasurementKind.Stakeout:
				Intermediate = LevelMeasurement.StaffReading;
				break;
			case LevelMeasurementKind.Foresight:
			case LevelMeasurementKind.ShortForesight:
				Foresight = LevelMeasurement.StaffReading;
				break;
			}

			Kind = LevelMeasurement.Kind.GetTranslation();

			PointId = LevelMeasurement.TargetPointId();
			MeasureMode = LevelMeasurement.Mode.GetTranslation();
			Spread = LevelMeasurement.HeightSpread;
			StandardDeviation = LevelMeasurement.StandardDeviation;
			MeanStandardDeviation = LevelMeasurement.MeanStandardDeviation;
			Azimuth = LevelMeasurement.Azimuth;

			// Only non-sight measurements get a position, built from the target technical point
			// with the document perspective. Otherwise ExtendedPosition stays null.
			if (!LevelMeasurement.IsSightMeasurement())
			{
				var technicalPoint = (ITechnicalPoint)LevelMeasurement.TargetTechnicalPoint();
				if (technicalPoint != null)
				{
					ExtendedPosition = new ExtendedPosition(technicalPoint, DocumentContext.Perspective);
				}
			}

			// When the difference is NaN, it and Rise and Fall stay NaN from the reset. For
			// example, +0.25 gives Rise 0.25 and Fall NaN, and -0.25 gives Rise NaN and Fall 0.25.
			// Exactly 0 goes to Fall as 0.
			if (double.IsNaN(LevelMeasurement.SequentialHeightDifference) == false)
			{
				SequentialHeightDifference = LevelMeasurement.SequentialHeightDifference;
				if (SequentialHeightDifference > 0d)
				{
					Rise = SequentialHeightDifference;
					Fall = double.NaN;
				}
				else
				{
					Rise = double.NaN;
					Fall = Math.Abs(SequentialHeightDifference);
				}
			}

			// Without a staff correction, the temperature, coefficient and calibration values stay
			// NaN.
			var levelStaffCorrection = LevelMeasurement.GetLevelStaffCorrection(LevelLineApplication);
			if (levelStaffCorrection != null)
			{
				ExpansionCoefficient = levelStaffCorrection.ExpansionCoefficient;
				CalibrationTemperature = levelStaffCorrection.CalibrationTemperature;
				Temperature = levelStaffCorrection.Temperature;
			}

			var levelLineParameter = LevelLineApplication.Parameter as ILevelLineParameter;
			// Without a level line parameter the tolerance flags are not touched.
			// ResetLevelMeasurement does not clear them either, so they keep their previous value.
			if (levelLineParameter == null)
			{
				return;
			}

			kind = LevelMeasurement.Kind;
			// The ground clearance check passes when it is disabled, or when the absolute reading
			// is strictly above the minimum. With a minimum of 0.5, a reading of 0.3 or 0.5 fails.
			// A NaN reading fails whenever the check is enabled, because comparisons with NaN are
			// false.
			switch (kind)
			{
			case LevelMeasurementKind.Backsight:
			case LevelMeasurementKind.ShortBacksight:
				BacksightInTolerance = !levelLineParameter.UseGroundClearance || Math.Abs(Backsight) > levelLineParameter.MinGroundClearance;
				break;
			case LevelMeasurementKind.Intermediate:
			case LevelMeasurementKind.ShortIntermediate:
			case LevelMeasurementKind.Stakeout:
				IntermediateInTolerance = !levelLineParameter.UseGroundClearance || Math.Abs(Intermediate) > levelLineParameter.MinGroundClearance;
				break;
			case LevelMeasurementKind.Foresight:
			case LevelMeasurementKind.ShortForesight:
				ForesightInTolerance = !levelLineParameter.UseGroundClearance || Math.Abs(Foresight) > levelLineParameter.MinGroundClearance;
				break;
			}

			// The spread must be strictly below the maximum. A NaN spread fails when the check is
			// enabled.
			SpreadInTolerance = !levelLineParameter.UseHeightSpread || Math.Abs(Spread) < levelLineParameter.MaxHeightSpread;
		}

		/// <summary>
		/// Resets the <see cref="ILevelMeasurement"/>.
		/// </summary>
		private void ResetLevelMeasurement()
		{
			ApplyEarthCurvatureCorrection = false;
			ApplyEarthCurvatureCorrectionInfo = string.Empty;
			IsActive = false;
			NumberOfMeasurements = double.NaN;
			Distance = double.NaN;
			Backsight = double.NaN;
			Intermediate = double.NaN;
			Foresight = double.NaN;
			Kind = string.Empty;
			PointId = string.Empty;
			MeasureMode = string.Empty;
			Spread = double.NaN;
			StandardDeviation = double.NaN;
			MeanStandardDeviation = double.NaN;
			Azimuth = double.NaN;

			ExtendedPosition = null;

			SequentialHeightDifference = double.NaN;
			Rise = double.NaN;
			Fall = double.NaN;
			// The station differences, totals, balances and height difference values from here on
			// are never set by SetLevelMeasurement, so they always stay NaN for a measurement row.
			StationBacksigthsDifference = double.NaN;
			StationForesightsDifference = double.NaN;
			TotalStationDifference = double.NaN;
			StationDifference = double.NaN;
			TotalDistance = double.NaN;
			DistanceBalance = double.NaN;
			TotalDistanceBalance = double.NaN;
			HeightDifference = double.NaN;
			HeightDifferenceCorrection = double.NaN;

			Temperature = double.NaN;
			ExpansionCoefficient = double.NaN;
			CalibrationTemperature = double.NaN;
		}

		#endregion
	}
}
