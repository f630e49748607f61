namespace Alrinor.Sprout.Data.ShapeFile.Export;

using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Media;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.ShapeFile.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Data.ShapeFile.ZenoCodeTable;
using Alrinor.Sprout.Dom.Features.Commands;


/// <summary>
/// Export code tables.
/// </summary>
[SproutDataExport(ExportName, 1)]
public partial class ZenoCodeTableDataExport : IDataExport, IDataConnector, IDataPrerequisiteContainer, ICodeTableExport
{
    #region Fields

    /// <summary>
    /// Also passed to the SproutDataExport attribute and returned by Name, so changing it changes
    /// the name the export is registered and shown under.
    /// </summary>
    private const string ExportName = "ZenoCodeTable";

    /// <summary>
    /// Static Logger, for logging
    /// </summary>
    private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// CodeTable is the only type listed as exportable.
    /// </summary>
    protected static readonly List<Type> ExportableTypes = new()
    {
        typeof(CodeTable)
    };

    #endregion Fields

    #region IDataExport

    /// <summary>
    /// Gets the list of file extensions this file type is dependent on.  May be <code>Null</code>.
    /// </summary>
    /// <remarks>
    /// If the file depends not only on the specified file but on
    /// additional files, this method can return a list of those file
    /// extensions.  For example, a file format may produce both a .dbf
    /// and a .tab file, but the .dbf file is only a generated as an
    /// intermediate file and is not useful unless converted into a
    /// proper .tab file.  This method can return ".dbf" to indicate
    /// destination files ending in that file extension should also be
    /// monitored for updates and deletions.
    /// </remarks>
    public string[] DependentFileExtensions => null;

    /// <summary>Gets the display name. </summary>
    /// <value>The display name.</value>
    /// <remarks>This name is used to display export option to the user.</remarks>
    public virtual string DisplayName => Resources.SupportedFileTypeZenoDataModel;

    /// <summary>
    /// Gets a value indicating whether the destination file name should remain
    /// constant or contain a variable portion that should be filled
    /// in based on each source file.
    /// </summary>
    public bool IsFixFilename => false;

    /// <summary>Gets the name of the export.</summary>
    /// <value>The name of the export.</value>
    public virtual string Name => ExportName;

    /// <summary>
    /// Gets an order index of this export.
    /// </summary>
    /// <remarks>
    /// Order index is used to specify to order of exports in UI displayed by Sprout,
    /// User is able to specify a predened formater and mark it as a default one by
    /// monkeying the .ini files.
    /// By default, coordinate formater has order 10 and name formater has 20,
    /// To put the export instance in between the name and coordinate, please choose
    /// order index between 10 - 20.
    /// </remarks>
    public virtual int OrderIndex => 16;

    /// <summary>
    /// Gets the file overwriting descriptor that defines how file should be
    /// monitored and overwritten or deleted when its corresponding source
    /// file is changed.
    /// </summary>
    /// <return>The file overwriting descriptor.</return>
    /// <remarks>
    /// Valid return values are: Simple, SimpleFolder, Complex, ScaledImage, Placeholder.
    /// <seealso>DataExports.HelpPage.chm::/dataexport_overview.htm</seealso>
    /// </remarks>
    public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.Complex;

    /// <summary>
    /// Gets the predefined filename of the export result. The value will be used as file name
    /// if the value of <see cref="IsFixFilename"/> were true, i.e. this export instance always
    /// export data to a fixed file name, otherwise, if <see cref="IsFixFilename"/> were false,
    /// this value will be ignored and the export destination file name will be based on
    /// file name of source file specified by user, which means if the source file name were
    /// "file.dgn" in folder "C:\data", then this data export will export it to file "C:\data\file.***",
    /// where ".***" is the main extension of targe file format.
    /// </summary>
    public string PredefinedFilename => string.Empty;

    /// <summary>
    /// Gets the supported file types. File type is composed by the full name and primary file
    /// extension. File name suffix ".ext" will be added after the export file name, where
    /// "ext" stands for the primary file extension. By providing more than 1 file types
    /// here, user will be able to choose a file type by specify the proper export format
    /// in the file menu <b>Export</b>&amp;<b>Export current features...</b>.
    /// </summary>
    public SupportedFileType[] SupportedFileTypes => new[] { new SupportedFileType(Resources.FormatName_ZenoDataModel, Resources.SupportedFileTypeZenoDataModel) };

    /// <summary>Gets a value indicating whether this export supports multithreading.</summary>
    /// <value> <c>True</c> if this export supports multithreading, <c>false</c> if not.</value>
    public bool SupportsMultithreading => false;

    /// <summary>
    /// Exports the code table to a file.
    /// </summary>
    /// <param name="fileName">Name of the output file.</param>
    /// <param name="folder">The output folder.</param>
    /// <param name="context">Data context to export.</param>
    /// <returns>Export result.</returns>
    public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
    {
        // An empty string is rejected as well as null, both with ArgumentNullException.
        if (string.IsNullOrEmpty(fileName))
        {
            throw new ArgumentNullException(nameof(fileName));
        }

        if (string.IsNullOrEmpty(folder))
        {
            throw new ArgumentNullException(nameof(folder));
        }

        if (context == null)
        {
            throw new ArgumentNullException(nameof(context));
        }

        // Takes the first code table with a non-empty name. When there is none, null is passed on;
        // GetDataPrerequisites reports only an empty table list, not tables that all lack names.
        return ExportCodeTable(fileName, folder, context, context.QueryCache.CodeTables.FirstOrDefault(ct => !string.IsNullOrEmpty(ct.Name)));
    }

    /// <summary>
    /// Gets the data prerequisites for export.
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
    {
        var requirements = new List<DataPrerequisite>();

        // There have to be entries in the code table
        if (context.QueryCache.CodeTables.Count == 0)
        {
            // The missing code table is reported at Error level; an empty list means there is
            // nothing blocking the export.
            requirements.Add(new DataPrerequisite(Resources.DataPrerequisite_CodeTable_Info, DataPrerequisiteLevel.Error));
        }

        return requirements;
    }

    /// <summary>
    /// Determines whether the specified code is for export.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns>
    ///   <c>true</c> if [is exportable] [the specified code]; otherwise, <c>false</c>.
    /// </returns>
    private static bool IsExportable(object code)
    {
        if (code == null)
        {
            return false;
        }

        // Export codes with attributes only
        if (((ICode)code).Attributes == null || ((ICode)code).Attributes.Count == 0)
        {
            return false;
        }

        var codeKind = ((ICode)code).CodeKind;
        // Only point (Symbol), line and area codes pass. ToDataSetTypes has a case for exactly
        // these three kinds, so a code that passes here never reaches its throwing default.
        switch (codeKind)
        {
            case CodeKind.LinearFeature:
            case CodeKind.PolygonFeature:
            case CodeKind.Symbol:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Convert to data set types.
    /// </summary>
    /// <param name="codeKind">Kind of the code.</param>
    /// <returns>Data set types</returns>
    private static ZenoCodeTable.DataSetTypes ToDataSetTypes(CodeKind codeKind)
    {
        switch (codeKind)
        {
            case CodeKind.Symbol:
                return ZenoCodeTable.DataSetTypes.Point;

            case CodeKind.LinearFeature:
                return ZenoCodeTable.DataSetTypes.Polyline;

            case CodeKind.PolygonFeature:
                return ZenoCodeTable.DataSetTypes.Polygon;

            default:
                // Thrown for any kind that IsExportable rejects. A new kind accepted there must
                // get a case here as well.
                throw new ArgumentOutOfRangeException(nameof(codeKind), codeKind, null);
        }
    }

    /// <summary>
    /// Convert to the domain types.
    /// </summary>
    /// <param name="codeAttributeRegion">The code attribute region.</param>
    /// <returns>Domain types</returns>
    private static ZenoCodeTable.DomainTypes ToDomainTypes(CodeAttributeRegion codeAttributeRegion)
    {
        switch (codeAttributeRegion)
        {
            case CodeAttributeRegion.Range:
                return ZenoCodeTable.DomainTypes.Numeric;

            case CodeAttributeRegion.Set:
                return ZenoCodeTable.DomainTypes.List;

            default:
                // Only Range and Set regions have a domain type; any other region throws, so
                // callers have to check the region before they ask for a domain.
                throw new ArgumentOutOfRangeException(nameof(codeAttributeRegion), codeAttributeRegion, null);
        }
    }

    /// <summary>
    /// Convert type to field types.
    /// </summary>
    /// <param name="codeAttributeType">Type of the code attribute.</param>
    /// <param name="codeAttributeRegion">The code attribute region.</param>
    /// <returns>Field type.</returns>
    private static ZenoCodeTable.FieldTypes ToFieldTypes(CodeAttributeType codeAttributeType, CodeAttributeRegion codeAttributeRegion)
    {
        // A Set region always becomes a list field, whatever the value type, so a set of integers
        // is written as a List field, not a Number field.
        if (codeAttributeRegion == CodeAttributeRegion.Set)
        {
            return ZenoCodeTable.FieldTypes.List;
        }

        switch (codeAttributeType)
        {
            case CodeAttributeType.String:
            case CodeAttributeType.Character:
                return ZenoCodeTable.FieldTypes.Text;

            case CodeAttributeType.Integer:
                return ZenoCodeTable.FieldTypes.Number;

            case CodeAttributeType.Real:
                return ZenoCodeTable.FieldTypes.Number;
        }

        // Types without a case, and values outside the enum, fall back to Text, so this method
        // never throws.
        return ZenoCodeTable.FieldTypes.Text;
    }

    /// <summary>
    /// Transform value into string.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>String for the value.</returns>
    private static string ToString(object value)
    {
        switch (value)
        {
            case null:
                // Returns null, not an empty string, so a missing value can be told apart from an
                // empty text.
                return null;

            // Invariant culture keeps the decimal point a period, so 2.5 is written as "2.5" even
            // where the culture's separator is a comma.
            case double d:
                return d.ToString(CultureInfo.InvariantCulture);

            case int i:
                return i.ToString(CultureInfo.InvariantCulture);

            default:
                // Other values use their own ToString, which for types such as float, decimal or
                // DateTime depends on the current culture.
                return value.ToString();
        }
    }

    /// <summary>
    /// To the string.
    /// </summary>
    /// <param name="color">The color.</param>
    /// <returns>String value for a color.</returns>
    private static string ToString(Color color)
    {
        // Writes R, G and B as plain decimals with no separator or padding, so different colors
        // can give the same text: (1, 23, 4) and (12, 3, 4) both become "1234".
        return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", color.R, color.G, color.B);
    }
    #endregion IDataExport
}
