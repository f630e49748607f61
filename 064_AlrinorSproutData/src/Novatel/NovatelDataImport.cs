using System;
using System.ComponentModel.Composition;
using System.Resources;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Data.Convbin;
using Alrinor.Sprout.Data.Rinex;

namespace Alrinor.Sprout.Data.Novatel
{

  /// <summary>
  /// Support Novatel data files import.
  /// 
  /// Suported file types: *.gps, *.dat
  /// Not all DAT files are supported, files named trfset.dat are ignored.
  /// </summary>
  [SproutDataImport("Novatel", 1)]
  internal sealed class NovatelDataImport : ConvbinDataImport
  {
    /// <summary>
    /// Also used as DataFormat, so changing it changes the stored data source format.
    /// </summary>
    private const string nameInternal = "Novatel";
    private ResourceManager resourceManager;

    public NovatelDataImport()
    {
      var resource = "Alrinor.Sprout.Data.Rinex.Properties.Resources";
      this.resourceManager = new ResourceManager(resource, typeof(NovatelDataImport).Assembly);
      GC.KeepAlive(this);
    }



    /// <summary>
    /// Gets internal name.
    /// </summary>
    public override string Name
    {
      get { return NovatelDataImport.nameInternal; }
    }

    /// <summary>
    /// Gets order index.
    /// </summary>
    public override int OrderIndex
    {
      // 9 places this import just before the u-blox import, which uses 10.
      get { return 9; }
    }

    /// <summary>
    /// Gets display name.
    /// </summary>
    public override string DisplayName
    {
      get
      {
        var result = this.resourceManager.GetString("SupportedFileType_Novatel_DisplayName");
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
          new SupportedFileType(this.resourceManager.GetString("SupportedFileType_Novatel"), true,
                      ".gps",
                      @"^(.*\.dat)(?<!^trfset\.dat)$")
        };

        GC.KeepAlive(this);
        return result;
      }
    }

    protected override string DataFormat
    {
      // Stored on the DataSource and must match the value the RINEX import uses, so it is not
      // localised.
      get { return nameInternal; } // see as in rinexdataimport, do not translate
    }
    protected override string DetailFileType
    {
      get { return "FileDetailValue_Type_NovatelFile"; }
    }




    protected sealed override Convbin243Arguments CreateConvbinArguments(DataContext context, string fileName)
    {
      var result = new Convbin243Arguments(fileName, Convbin243Arguments.LogFormatType.nov);
      // All optional records are requested for Novatel logs; unlike u-blox, the time correction is
      // included and no receiver header is set.
      result.IncludeDoppler = true;
      result.IncludeSnr = true;
      result.IncludeIono = true;
      result.IncludeTimeCorrection = true;
      result.IncludeLeapSeconds = true;

      RinexImportOptions options = context.Options as RinexImportOptions;
      if (options != null)
      {
        // Without RinexImportOptions the Kinematic flag keeps its default of false.
        result.Kinematic = options.ImportStaticAsKinematic;
      }

      GC.KeepAlive(this);
      return result;
    }
  }
}
