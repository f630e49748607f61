using System;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
  // Receiver setup
  // ----------------------------
  //
  // Number of fields: 12
  // Number of config. sets: 0
  // Line: positive
  // Scheme name: Install_GPS900, installation GPS system 900
  //
  // "Ref[1]"
  // "Ref[2]"
  // "Ref[3]"
  // "Derivation code" "INT2"
  // "Name post processing file" ""
  // "Receiver type"
  // "Antenna type GPS" "GS09"
  // "Radome code GPS" "NONE"
  // "Antenna height GPS" 0.000000 /m
  // "Antenna height GLONASS" 0.000000 /m
  // "Recording interval" 0.500000 sec.
  // "Reduced antenna height"
  //
  // # Modified by Scheme, 28.12.2016 10:30:30 UTC
  // # Internal GSI file,  Version information
  //
  // End of file
  //
  internal sealed class ReceiverSetup
  {
    #region Properties

    public DerivationCode DerivationCode
    {
      get => derivationCode;
      private set => derivationCode = value;
    }

    public string NamePostProcessingFile
    {
      get => namePostProcessingFile;
      private set => namePostProcessingFile = value;
    }

    public double RecordingInterval
    {
      get => recordingInterval;
      private set => recordingInterval = value;
    }

    public double ReducedAntennaHeight
    {
      get => reducedAntennaHeight;
      private set => reducedAntennaHeight = value;
    }

    #endregion

    /// <summary>
    /// Builds a setup from the text of one settings block, reading only four of its fields by
    /// header name.
    /// </summary>
    public static ReceiverSetup Parse(string value)
    {
      // Null or empty text gives null rather than an empty setup, as does text where
      // GetFieldHeaders finds no headers.
      if (string.IsNullOrEmpty(value))
      {
        return null;
      }

      var fieldHeaders = Conversion.GetFieldHeaders(value);

      if (fieldHeaders == null)
      {
        return null;
      }

      var result = new ReceiverSetup();

      // A missing header and a code that ToDerivationCode rejects are treated alike:
      // DerivationCode keeps its default value.
      if (fieldHeaders.TryGetValue("Derivation code", out string derivationCodeValue) &&
          Conversion.ToDerivationCode(derivationCodeValue, out DerivationCode derivationCode))
      {
        result.DerivationCode = derivationCode;
      }

      // The name is taken as it stands, so an empty value gives an empty string; it stays null
      // only when the header is absent.
      if (fieldHeaders.TryGetValue("Name post processing file", out string namePostProcessingFile))
      {
        result.NamePostProcessingFile = namePostProcessingFile;
      }

      // Invariant culture makes "0.500000" read as 0.5 whatever the machine locale; an unreadable
      // value leaves NaN in place.
      if (fieldHeaders.TryGetValue("Recording interval", out string recordingInterval) &&
          double.TryParse(recordingInterval, NumberStyles.Any, CultureInfo.InvariantCulture, out double recordingIntervalValue))
      {
        result.RecordingInterval = recordingIntervalValue;
      }

      if (fieldHeaders.TryGetValue("Reduced antenna height", out string reducedAntennaHeight) &&
          double.TryParse(reducedAntennaHeight, NumberStyles.Any, CultureInfo.InvariantCulture, out double reducedAntennaHeightValue))
      {
        result.ReducedAntennaHeight = reducedAntennaHeightValue;
      }

      return result;
    }

    #region Fields

    private DerivationCode derivationCode;
    private string namePostProcessingFile;
    private double recordingInterval;
    private double reducedAntennaHeight;

    #endregion

    #region Life Cycle

    public ReceiverSetup()
      : base()
    {
      // NaN marks the interval as unset, since 0 could be a real value; callers must test with
      // double.IsNaN, because NaN never compares equal to anything, itself included.
      recordingInterval = double.NaN;
      reducedAntennaHeight = double.NaN;
    }
    
    #endregion
  }
}
