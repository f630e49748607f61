/*
 * GSI export parameter keys kept as constants, so every use shares one spelling; the constant
 * names give the meaning, and the values give the literal text.
 */
namespace Alrinor.Sprout.Data.LandXml.Export.Gsi {
  internal static class ParameterName {
    /// <summary>
    /// The values that start with Filter_ share that prefix, which sets them apart from the other
    /// keys here.
    /// </summary>
    internal const string Adjusted = "Filter_Berechnet";
    internal const string AdjustSlopeDistanceByGeometricPpm = "Korrektur";
    internal const string AngularUnit = "AngularUnit";
    internal const string Averaged = "Filter_Gemittelt";
    internal const string CodingSign = "Vorzeichen";
    /// <summary>
    /// Two true/false text pairs: the Compacted pair uses single letters, and the other pair uses
    /// whole words.
    /// </summary>
    internal const string ConditionalCompactedFalse = "N";
    internal const string ConditionalCompactedTrue = "J";
    internal const string ConditionalFalse = "Nein";
    internal const string ConditionalTrue = "Ja";
    internal const string Control = "Filter_Kontroll";
    internal const string Estimated = "Filter_Geschaetzt";
    internal const string Gnss = "Filter_GNSS";
    internal const string GsiFormat = "GSI_Format";
    internal const string HighestClass = "Filter_HoechsteKl";
    internal const string Indefinite = "Filter_Unbestimmt";
    internal const string Level = "Filter_NIV";
    /// <summary>
    /// LevelMeasurements, Measurements and Points are single letters, so a typo here still gives a
    /// plausible-looking key.
    /// </summary>
    internal const string LevelMeasurements = "L";
    internal const string Measured = "Filter_Gemessen";
    internal const string Measurements = "M";
    internal const string Navigated = "Filter_Navigiert";
    internal const string OutputFormat = "Ausgabe";
    internal const string Points = "P";
    internal const string Precision = "Nachkommastellen";
    internal const string Reference = "Filter_Referenz";
    /// <summary>
    /// These Content keys and AngularUnit keep values equal to their constant names, unlike most
    /// keys here.
    /// </summary>
    internal const string TechnicalPointContent = "TechnicalPointContent";
    internal const string Tps = "Filter_TPS";
    internal const string TPSInstrumentSetupContent = "TPSInstrumentSetupContent";
    internal const string TPSMeasurementContent = "TPSMeasurementContent";
    internal const string TPSSetupObservationContent = "TPSSetupObservationContent";
  }
}
