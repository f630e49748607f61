/*
 * Handles u-blox .ubx raw logs by plugging into the shared convbin-then-RINEX import flow. It
 * supplies the internal name, a sort order of 10, resource-based display texts, the single .ubx
 * file type and the convbin settings. Unlike the Novatel importer, it leaves time correction off
 * and fills the receiver header field.
 */
using System;
using System.ComponentModel.Composition;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Data.Convbin;
using Alrinor.Sprout.Data.Rinex;

namespace Alrinor.Sprout.Data.Ublox
{

  /// <summary>
  /// Supports updoading ubx raw log files (receiver ..)
  /// 
  /// uses the Convbin method from RTKLIB
  /// 
  /// Suported file types: *.ubx
  /// </summary>
  [SproutDataImport("u-blox", 1)]
  internal sealed class UbxDataImport : ConvbinDataImport
  {
    private const string nameInternal = "u-blox";
    /// <summary>
    /// Passed to convbin as ReceiverHeader on every conversion.
    /// </summary>
    private const string receiverHeader = "/UBX";
    private ResourceManager resourceManager;

    public UbxDataImport()
    {
      var resource = "Alrinor.Sprout.Data.Rinex.Properties.Resources";
      // Display strings come from the Rinex resources in this assembly, looked up by key on each
      // property read.
      this.resourceManager = new ResourceManager(resource, typeof(UbxDataImport).Assembly);
      GC.KeepAlive(this);
    }



    /// <summary>
    /// Gets internal name.
    /// </summary>
    public override string Name
    {
      get { return UbxDataImport.nameInternal; }
    }

    /// <summary>
    /// Gets order index.
    /// </summary>
    public override int OrderIndex
    {
      get { return 10; }
    }

    /// <summary>
    /// Gets display name.
    /// </summary>
    public override string DisplayName
    {
      get
      {
        var result = this.resourceManager.GetString("SupportedFileType_Ublox_DisplayName");
        GC.KeepAlive(this);
        return result;
      }
    }

    /// <summary>
    /// Gets supported file types.
    /// </summary>
    public override SupportedFileType[] SupportedFileTypes
    {
      get
      {
        var result = new SupportedFileType[]
        {
          new SupportedFileType(this.resourceManager.GetString("SupportedFileType_Ublox"), true, ".ubx")
        };
        GC.KeepAlive(this);
        return result;
      }
    }

    protected override string DataFormat
    {
      // This differs from Name: "Ubx" is what is written to DataSource.DataFormat and shown in the
      // import log messages.
      get { return "Ubx"; } // see as in rinexdataimport, do not translate
    }

    protected override string DetailFileType
    {
      get { return "FileDetailValue_Type_UbxFile"; }
    }




    protected sealed override Convbin243Arguments CreateConvbinArguments(DataContext context, string fileName)
    {
      var result = new Convbin243Arguments(fileName, Convbin243Arguments.LogFormatType.ubx);
      result.IncludeDoppler = true;
      result.IncludeSnr = true;
      result.IncludeIono = true;
      // Time correction is off here, while the Novatel importer turns it on; the other four flags
      // match.
      result.IncludeTimeCorrection = false;
      result.IncludeLeapSeconds = true;
      result.ReceiverHeader = receiverHeader;

      // Kinematic keeps its default unless the context carries RinexImportOptions, in which case
      // it follows ImportStaticAsKinematic.
      RinexImportOptions options = context.Options as RinexImportOptions;
      if (options != null)
      {
        result.Kinematic = options.ImportStaticAsKinematic;
      }

      GC.KeepAlive(this);
      return result;
    }
  }
}
