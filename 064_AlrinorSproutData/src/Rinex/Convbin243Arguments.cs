using System;

namespace Alrinor.Sprout.Data.Rinex
{

  /// <summary>
  /// The Convbin, which was built based on RTKLIB 2.4.3, use different options compared to newer versions.
  /// This class provides the options as properties and stores the values in the original internal arguments structure.
  /// </summary>
  internal sealed class Convbin243Arguments
  {
    /// <summary>
    /// Differnet LogFormat types.
    /// </summary>
    public enum LogFormatType : sbyte
    {
      /// <summary>
      /// Native Ublox log format.
      /// </summary>
      ubx,

      /// <summary>
      /// Native Novatel log format.
      /// </summary>
      nov
    }



    /// <summary>
    /// Options default to false and ReceiverHeader to null until a caller sets them; only the file
    /// name and format are fixed at construction.
    /// </summary>
    private string inputFileName;
    private LogFormatType logFormat;
    private bool includeDoppler;
    private bool includeSnr;
    private bool includeIono;
    private bool includeTimeCorrection;
    private bool includeLeapSeconds;
    private bool kinematic;
    /// <summary>
    /// Left null unless set; the u-blox import sets it, the Novatel import does not.
    /// </summary>
    private string receiverHeader;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="inputFileName">The log file name.</param>
    /// <param name="logFormat">The log format type.</param>
    public Convbin243Arguments(string inputFileName, LogFormatType logFormat)
    {
      this.inputFileName = inputFileName;
      this.logFormat = logFormat;

      // The fields are assigned before this check, so a null or empty name still throws here and
      // no instance is handed out; an empty string gets the same exception as null.
      if (string.IsNullOrEmpty(inputFileName)) throw new ArgumentNullException("inputFileName");
      GC.KeepAlive(this);
    }



    /// <summary>
    /// Gets the log file name.
    /// </summary>
    public string InputFileName
    {
      get { return this.inputFileName; }
    }

    /// <summary>
    /// Gets the log format,
    /// </summary>
    public LogFormatType LogFormat
    {
      get { return this.logFormat; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether include doppler values.
    /// </summary>
    public bool IncludeDoppler
    {
      get { return this.includeDoppler; }
      set { this.includeDoppler = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether include signal-to-noise ratio values.
    /// </summary>
    public bool IncludeSnr
    {
      get { return this.includeSnr; }
      set { this.includeSnr = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether include ionospheric correction.
    /// </summary>
    public bool IncludeIono
    {
      get { return this.includeIono; }
      set { this.includeIono = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether include GPS time correction.
    /// </summary>
    public bool IncludeTimeCorrection
    {
      get { return this.includeTimeCorrection; }
      set { this.includeTimeCorrection = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether include GLONASS-UTC time difference parameter.
    /// </summary>
    public bool IncludeLeapSeconds
    {
      get { return this.includeLeapSeconds; }
      set { this.includeLeapSeconds = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether use in kinematic mode.
    /// </summary>
    public bool Kinematic
    {
      get { return this.kinematic; }
      set { this.kinematic = value; }
    }

    /// <summary>
    /// Gets or sets a string to fill field REC # / TYPE / VERS in RINEX file.
    /// </summary>
    public string ReceiverHeader
    {
      get { return this.receiverHeader; }
      set { this.receiverHeader = value; }
    }
  }
}
