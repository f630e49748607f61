/*
 * Builds one row of a levelling booking sheet, either from a single staff reading or from the
 * target point that closes a setup. Fields left unfilled stay NaN, and the tolerance flags stay
 * true. A measurement row puts its staff reading in the backsight, foresight or intermediate
 * column according to its kind, checks the reading against the minimum ground clearance, and
 * splits the sequential height difference into rise or fall. A target row is highlighted and takes
 * its height difference and correction from the setup's stored result. Both paths get point
 * heights through GetPointHeight.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Utility;
using ModelClass = Alrinor.Sprout.Data.Template.TemplateModel;
using System;

namespace Alrinor.Sprout.Reporting.LevelLineHelper
{
    public class BookingSheetEntry
    {
        /// <summary>
        /// NaN marks a value that does not apply to this row, and the tolerance flags start true,
        /// so a reading that is never checked is not shown as out of tolerance. Description is not
        /// set here and stays null until assigned.
        /// </summary>
        public BookingSheetEntry()
        {
            PointId = string.Empty;
            Kind = string.Empty;
            Distance = double.NaN;

            Height = double.NaN;
            Fall = double.NaN;
            Rise = double.NaN;
            Intermediate = double.NaN;

            Backsight = double.NaN;
            BacksightInTolerance = true;

            Foresight = double.NaN;
            ForesightInTolerance = true;

            HeightDifference = double.NaN;
            HeightDifferenceCorrection = double.NaN;                     
            HeightDifferenceInTolerance = true;

            IntermediateInTolerance = true;
            IsHighlighted = false;
        }

        public double Backsight { get; set; }

        public bool BacksightInTolerance { get; set; }

        public string Description { get; set; }

        public double Distance { get; set; }

        public double Fall { get; set; }

        public double Foresight { get; set; }

        public bool ForesightInTolerance { get; set; }

        public double Height { get; set; }

        public double HeightDifference { get; set; }

        public double HeightDifferenceCorrection { get; set; }

        public bool HeightDifferenceInTolerance { get; set; }

        public double Intermediate { get; set; }

        public bool IntermediateInTolerance { get; set; }

        public bool IsHighlighted { get; set; }

        public string Kind { get; set; }

        public string PointId { get; set; }

        public double Rise { get; set; }
        
        /// <summary>
        /// Heights come from the target point's position. The rise or fall comes from the
        /// measurement's own sequential height difference.
        /// </summary>
        public static BookingSheetEntry FromLevelMeasurement(ReportTemplateModel model, ILevelLineApplication levelLineApplication, ILevelMeasurement levelMeasurement, ILevelSetup setup, ILevelLineParameter parameter)
        {
            var targetTechnicalPoint = levelLineApplication.TargetTechnicalPoint(levelMeasurement);
            var bookingSheetEntry = new BookingSheetEntry()
            {
                PointId = targetTechnicalPoint.PointId(),
                Distance = levelMeasurement.HorizontalDistance,
                Description = levelMeasurement.Description,
                Kind = EnumTranslationProvider.GetTranslation(levelMeasurement.Kind)
            };

            // Height
            if (!levelMeasurement.IsSightMeasurement())
            {
                bookingSheetEntry.Height = GetPointHeight(model, targetTechnicalPoint);
            }

            var kind = levelMeasurement.Kind;
            // Kinds not listed below leave all three reading columns NaN.
            switch (kind)
            {
                case LevelMeasurementKind.Backsight:
                case LevelMeasurementKind.Backsight_Setup:
                    bookingSheetEntry.Backsight = levelMeasurement.StaffReading;
                    // Tolerance of back sight and intermediate sight are identical.
                    if (parameter != null)
                    {
                        // A reading is in tolerance when ground clearance is not checked, or when
                        // its absolute value is strictly above the minimum. With a minimum of 0.3,
                        // a reading of 0.25 or exactly 0.3 is out of tolerance. A null parameter
                        // leaves the flag true.
                        bookingSheetEntry.BacksightInTolerance = !parameter.UseGroundClearance ||
                            (System.Math.Abs(bookingSheetEntry.Backsight) > parameter.MinGroundClearance);
                    }
                    break;

                case LevelMeasurementKind.Foresight:
                case LevelMeasurementKind.Foresight_Closing:
                    bookingSheetEntry.Foresight = levelMeasurement.StaffReading;
                    // Tolerance of fore sight and intermediate sight are identical.
                    if (parameter != null)
                    {
                        bookingSheetEntry.ForesightInTolerance = !parameter.UseGroundClearance ||
                            (System.Math.Abs(bookingSheetEntry.Foresight) > parameter.MinGroundClearance);
                    }
                    break;

                case LevelMeasurementKind.Intermediate:
                case LevelMeasurementKind.Intermediate_2Face:                    
                case LevelMeasurementKind.Intermediate_DiffLevel:
                    bookingSheetEntry.Intermediate = levelMeasurement.StaffReading;
                    if (parameter != null)
                    {
                        bookingSheetEntry.IntermediateInTolerance = !parameter.UseGroundClearance ||
                            (System.Math.Abs(bookingSheetEntry.Intermediate) > parameter.MinGroundClearance);
                    }
                    break;
            }

            // Only a strictly positive difference is a rise. Zero, negative and NaN values fall to
            // the else branch: -0.123 gives Fall 0.123, 0 gives Fall 0, and NaN gives Fall NaN.
            // The column not chosen stays NaN.
            if (levelMeasurement.SequentialHeightDifference > 0.0)
            {
                bookingSheetEntry.Rise = levelMeasurement.SequentialHeightDifference;
            }
            else
            {
                bookingSheetEntry.Fall = System.Math.Abs(levelMeasurement.SequentialHeightDifference);
            }

            return bookingSheetEntry;
        }

        /// <summary>
        /// The row carries the point's ID, its height and the setup's height-difference results.
        /// Its reading columns stay NaN, and it is marked highlighted.
        /// </summary>
        public static BookingSheetEntry FromLevelTarget(ReportTemplateModel model, ILevelLineApplication levelLineApplication, ILevelTarget levelTarget, ILevelSetup levelSetup)
        {
            BookingSheetEntry result = null;
            var point = levelLineApplication.TargetTechnicalPoint(levelTarget);

            var bookingSheetEntry = new BookingSheetEntry()
            {
                PointId = point.PointId()
            };

            bookingSheetEntry.SetPoint(model, point);
            bookingSheetEntry.IsHighlighted = true;
            result = bookingSheetEntry;
            GetHightResultsValue(levelSetup, result);

            return result;
        }

        /// <summary>
        /// Overwrites the point ID and the height, so it can also repoint an existing row.
        /// </summary>
        public void SetPoint(ReportTemplateModel model, ITechnicalPoint point)
        {
            PointId = point.PointId();
            Height = GetPointHeight(model, point);
        }

        /// <summary>
        /// The arguments are cast directly, so anything other than an ILevelSetup and a
        /// BookingSheetEntry throws an InvalidCastException. When the setup has no result, both
        /// values stay NaN.
        /// </summary>
        private static void GetHightResultsValue(object setup, object entry)
        {
            // Gets the values from the setup results instead of calculating it ourselves.
            var setupObject = setup;
            var entryObject = entry;
            if ((((ILevelSetup)setupObject).Result != null))
            {
                ((BookingSheetEntry)entryObject).HeightDifference = ((ILevelSetup)setupObject).Result.HeightDifference;
                ((BookingSheetEntry)entryObject).HeightDifferenceCorrection = ((ILevelSetup)setupObject).Result.HeightDifferenceCorrection;
            }
        }

        /// <summary>
        /// The point is wrapped in an ExtendedPosition, built with the model's ordinate and
        /// transformation providers, and the position's third value is returned as the height.
        /// </summary>
        private static double GetPointHeight(ModelClass model, ITechnicalPoint point)
        {
            var position = new ExtendedPosition(point, model.OrdinateProvider, model.TransformationSetProvider);
            return position.ThirdValue;
        }
    }
}
