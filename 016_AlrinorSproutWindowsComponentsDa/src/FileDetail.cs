/*
 * Holds one entry of a file's detail listing as five read-only strings, next to two shared lookup
 * tables that turn view-model identifiers into localized display text. FileDetailKeys maps
 * FileViewModel property-name constants to resource captions. FileDetailValues maps marker values,
 * such as the unknown, undefined, yes/no, coordinate-kind and observation-file-kind constants, to
 * resource text. Both tables are static and built once when the type initializes, so every
 * instance shares them. The parameterless constructor only checks the relative sizes of the two
 * tables, and the properties return the stored fields.
 */
namespace Alrinor.Sprout.Windows.Components.Data
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Alrinor.Sprout.Math.Units;
  using Alrinor.Sprout.Windows.Components.Data.ViewModels;

  /// <summary>
  /// Detail entries shown in detail layer of file datasource.
  /// </summary>
  public sealed partial class FileDetail
  {
    /// <summary>
    /// Lookup from a FileViewModel property-name constant to its localized caption. The collection
    /// initializer calls Add for each pair, so two constants with the same string would make type
    /// initialization throw rather than overwrite an entry. That would happen, for example, if
    /// TypePropertyName and Type ever held equal text. Each resource string is read once, when the
    /// type initializes, so a later change of UI culture is not reflected in these captions.
    /// </summary>
    private static readonly Dictionary<string, string> FileDetailKeys = new Dictionary<string, string>
      {
        { FileViewModel.NamePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Name },
        { FileViewModel.SizePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Size },
        { FileViewModel.FormatPropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Format },
        { FileViewModel.LastModifiedPropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_LastModified },
        { FileViewModel.CADFiles, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_CADFilesAttached },
        { FileViewModel.CreatedBy, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_CreatedBy },
        { FileViewModel.JobName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_JobName },
        { FileViewModel.JobDescription, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_JobDescription },
        { FileViewModel.SensorName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Sensor },
        { FileViewModel.CreationTimePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileViewModel_CreationTime },
        { FileViewModel.LastAccessTimePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileViewModel_LastAccessTime },
        { FileViewModel.LastWriteTimePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileViewModel_LastWriteTime },
        { FileViewModel.TypePropertyName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileViewModel_Type },
        { FileViewModel.IsGeoReferenced, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Georeferenced },
        { FileViewModel.ApplicationSource, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_ApplicationSource },
        { FileViewModel.Company, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Company },
        { FileViewModel.FileVersion, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_FormatVersion },
        { FileViewModel.ShapeType, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_ShapeType },
        { FileViewModel.CoordinateSystem, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_CoordinateSystem },
        { FileViewModel.Type, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_CoordinateType },
        { FileViewModel.LinearUnit, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_LinearUnit },
        { FileViewModel.AngularUnit, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_AngularUnit },
        { FileViewModel.Version, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Version },
        { FileViewModel.DataSetName, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_DataSetName },
        { FileViewModel.DataSetDescription, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_DataSetDescription },
        { FileViewModel.Author, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Author },
        { FileViewModel.Application, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Application },
        { FileViewModel.SatelliteSystem, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_SatelliteSystem },
        { FileViewModel.RinexVersion, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_RinexVersion },
        { FileViewModel.MeasureStartTime, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_MeasureStartTime },
        { FileViewModel.MeasureEndTime, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_MeasureEndTime }
      };

    /// <summary>
    /// Lookup from marker values a view model may hold to the text shown in their place: unknown,
    /// undefined, georeferenced yes or no, ellipsoidal or grid coordinates, and the observation and
    /// navigation file kinds. The duplicate-key rule that applies to FileDetailKeys holds here too.
    /// </summary>
    private static readonly Dictionary<string, string> FileDetailValues = new Dictionary<string, string>
      {
        { FileViewModel.NullResourceKey, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Unknown },
        { FileViewModel.UndefinedResourceKey, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Undefined },
        { FileViewModel.IsGeoreferencedTrue, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Yes },
        { FileViewModel.IsGeoreferencedFalse, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_No },
        { FileViewModel.Ellipsoidal, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Ellipsoidal },
        { FileViewModel.Grid, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_Grid },
        { FileViewModel.CompactObservation, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_CompactObservationFile },
        { FileViewModel.NavigationMessage, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_NavigationFile },
        { FileViewModel.Observation, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_ObservationFile },
        { FileViewModel.TPSObservation, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_TPSObservationFile },
        { FileViewModel.LevelObservation, Alrinor.Sprout.Windows.Components.Data.Properties.Resources.FileDetail_LevelObservationFile }
      };

    /// <summary>
    /// All five fields are readonly, so they can be assigned only in an initializer or a
    /// constructor of this class; after construction an instance cannot change them.
    /// </summary>
    private readonly string automationId;
    private readonly string key;
    private readonly string originalKey;
    private readonly string originalValue;
    private readonly string value;

    /// <summary>
    /// Initializes a new instance of the <see cref="FileDetail"/> class.
    /// </summary>
    public FileDetail()
    {
      // Compares only the sizes of the tables, not their contents. As declared, the key table has
      // 31 entries and the value table has 11, so the condition is true. It would become false
      // only if the value table grew to 31 entries or more, or the key table shrank to 11 or
      // fewer.
      Require.That(FileDetailKeys.Count > FileDetailValues.Count);
    }

    /// <summary>
    /// Gets the automation identifier.
    /// </summary>
    /// <value>
    /// The automation identifier.
    /// </value>
    public string AutomationId
    {
      // Returns the stored identifier as is; nothing is computed here.
      get { return this.automationId; }
    }

    /// <summary>
    /// Gets the key.
    /// </summary>
    /// <value>
    /// The key.
    /// </value>
    public string Key
    {
      // Returns the stored field directly; the getter does no lookup through FileDetailKeys.
      get { return this.key; }
    }

    /// <summary>
    /// Gets the original key.
    /// </summary>
    /// <value>
    /// The original key.
    /// </value>
    public string OriginalKey
    {
      // Kept as a separate field from Key, and handed back unchanged.
      get { return this.originalKey; }
    }

    /// <summary>
    /// Gets the original value.
    /// </summary>
    /// <value>
    /// The original value.
    /// </value>
    public string OriginalValue
    {
        // Kept as a separate field from Value, and returned without any translation.
        get { return this.originalValue; }
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <value>
    /// The value.
    /// </value>
    public string Value
    {
      // Returns the stored field directly; the getter does no lookup through FileDetailValues.
      get { return this.value; }
    }
  }
}
