namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Collections.Generic;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// One row of an enum conversion table: a HeXML schema value and its model counterpart.
    /// </summary>
    internal readonly struct EnumMapItem<TFrom, TTo>
    {
        public EnumMapItem(TFrom from, TTo to)
        {
            From = from;
            To = to;
        }

        public TFrom From { get; }

        public TTo To { get; }
    }

    internal sealed partial class HeXml11FileImport
    {
        /// <summary>
        /// Looks the HeXML value up in the table; a value the table lacks maps to the model's default.
        /// </summary>
        private static TTo Convert<TFrom, TTo>(TFrom value, EnumMapItem<TFrom, TTo>[] enumMap)
        {
            foreach (var item in enumMap)
            {
                if (EqualityComparer<TFrom>.Default.Equals(item.From, value))
                {
                    return item.To;
                }
            }

            return default(TTo);
        }

        /// <summary>
        /// A linear value of the file converted from the file's linear unit.
        /// </summary>
        private double ParseDouble(double value, LinearUnit unit)
        {
            return value.ToDistance(unit);
        }

        /// <summary>
        /// An angular value of the file converted from the file's angular unit.
        /// </summary>
        private double ParseAngularValue(double value, AngularUnit unit)
        {
            return value.ToAngle(unit);
        }

        /// <summary>
        /// The height kind named by a transformation's application attribute; a name the model
        /// lacks leaves the height kind undefined.
        /// </summary>
        private Alrinor.Sprout.Dom.HeightKind ParseHeightKindFromMode(string application)
        {
            return System.Enum.TryParse(application, true, out Alrinor.Sprout.Dom.HeightKind heightKind)
                ? heightKind
                : Alrinor.Sprout.Dom.HeightKind.Undefined;
        }

        /// <summary>
        /// Sets the data source on a code instance that was created without a code value.
        /// </summary>
        private void Fill(Alrinor.Sprout.Dom.Coding.CodeInstance codeInstance, Alrinor.Sprout.Dom.IDataSource dataSource)
        {
            codeInstance.DataSource = dataSource;
        }

        /// <summary>
        /// A reference that the file leaves empty links to nothing.
        /// </summary>
        private static bool IsNullable(string reference)
        {
            return string.IsNullOrEmpty(reference);
        }

        /// <summary>Texts of the messages this import logs.</summary>
        private static class SproutResources
        {
            internal static class Messages
            {
                internal const string ImportNoTechnicalPointWasFoundForMeasurement = "No technical point was found for the measurement to point {0}.";
                internal const string ImportMeasurementHasTechnicalPointRefButItsMeasureModeIsNotPositionOrReferenceMeasurement = "The measurement {0} refers to the technical point {1}, but its measure mode is neither a position nor a reference measurement.";
                internal const string ImportTPSInstrumentSetupIsNotFound = "The TPS instrument setup {0} ({1}) is not found.";
            }
        }
    }

    /// <summary>
    /// Keys of the HeXML 1.1 survey records: the unique id the file gives them.
    /// </summary>
    internal static class HeXml11SurveyRecordExtensions
    {
        /// <summary>
        /// The angular unit of a projection angle: degrees-minutes-seconds (DD.MMSS) when the file
        /// flags it so, else decimal degrees.
        /// </summary>
        internal static AngularUnit MapToAngularUnit(this bool angleDefinedInDegreesMinutesSeconds)
        {
            return angleDefinedInDegreesMinutesSeconds ? AngularUnit.DecimalDMS : AngularUnit.Degree;
        }

        internal static string GetUIDOrName(this HeXml.V11.HexagonLandXMLSurveyTPSCorrection tpsCorrection)
        {
            return tpsCorrection.uniqueID;
        }

        internal static string GetUIDOrName(this HeXml.V11.HexagonLandXMLSurveyInstrumentSetup instrumentSetup)
        {
            return instrumentSetup.uniqueID;
        }
    }
}
