using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
// (namespace in no part) using Alrinor.Sprout.ComponentModel.Collections;
using Alrinor.Sprout.ComponentModel.Validation;
// (namespace in no part) using Alrinor.Sprout.Core.Localization;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
  public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider
  {
    private static string GetFileName(bool isSaveLocationPicker, object fileName, object fileExtension)
    {
      FilePicker fileLocationPicker;
      if (!isSaveLocationPicker)
      {
        var readFileLocationPicker = new OpenFileLocationPicker()
                                       {
#if OTHER_DOMAIN_VERSION
                                         FileSystemTreeCustomizer =
                                           new FileSystemTreeCustomizer(GenericSproutBranding.Default.ProductName)
#endif
                                       };

#if OTHER_DOMAIN_VERSION
        readFileLocationPicker.ExtensionFilters.Add(
          new ExtensionFilter(LocalizeFileDescription((string)fileExtension), fileExtension.ToString()));
#endif
        fileLocationPicker = readFileLocationPicker;
      }
      else
      {
        var writeFileLocationPicker = new SaveFileLocationPicker();
#if OTHER_DOMAIN_VERSION
        writeFileLocationPicker.FileSystemTreeCustomizer =
          new FileSystemTreeCustomizer(GenericSproutBranding.Default.ProductName);
#endif
#if OTHER_DOMAIN_VERSION
        writeFileLocationPicker.Title = Text.Save;
#endif
#if OTHER_DOMAIN_VERSION
        writeFileLocationPicker.ExtensionFilters.Add(
          new ExtensionFilter(LocalizeFileDescription((string)fileExtension), fileExtension.ToString()));
#endif
        fileLocationPicker = writeFileLocationPicker;
      }

      // Only the base name is used as the suggested name, so the picker's extension filter decides
      // the extension.
      if (!string.IsNullOrEmpty(fileName.ToString()))
      {
#if OTHER_DOMAIN_VERSION
        fileLocationPicker.FileName = Path.GetFileNameWithoutExtension(fileName.ToString());
#endif
      }

      bool? isModalResultTrue = fileLocationPicker.ShowDialog(Caliburn.Micro.Execute.ActiveWindow);
      // A cancelled or closed dialog gives an empty string rather than null.
#if OTHER_DOMAIN_VERSION
      return isModalResultTrue == true ? fileLocationPicker.FileName : string.Empty;
#endif
#if !OTHER_DOMAIN_VERSION
        return default;
#endif
    }

    private static void UpdateExtends(
      ref double minX,
      ref double minY,
      ref double maxX,
      ref double maxY,
      double ordinateX,
      double ordinateY)
    {
      if (ordinateX < minX)
      {
        minX = ordinateX;
      }

      if (ordinateX > maxX)
      {
        maxX = ordinateX;
      }

      if (ordinateY < minY)
      {
        minY = ordinateY;
      }

      if (ordinateY > maxY)
      {
        maxY = ordinateY;
      }
    }

    private void GetEllipsoids()
    {
      using (var appender = new BindableCollectionAppender<IEllipsoid>(Ellipsoids))
      {
        // WGS84 always comes first, followed by the document's ellipsoids sorted by name.
#if OTHER_DOMAIN_VERSION
        appender.Add(CommonEllipsoids.WGS84);
#endif
#if OTHER_DOMAIN_VERSION
        appender.AddRange(coordinateSystemManagerContext.DocumentContext.Ellipsoids.OrderBy(item => item.Name));
#endif
      }
    }

    private IList<Vector3D> GetData(
      out double minX,
      out double minY,
      out double maxX,
      out double maxY,
      out string ellipsoidName)
    {
      ellipsoidName = null;
      // Only the predefined readers report an ellipsoid name and may update both grid spacings;
      // the user-defined path leaves the name null.
      return formatKind == GeoidFileFormatKind.UserDefined
               ? ReadDataUserDefined(out minX, out minY, out maxX, out maxY)
               : PredefinedGeoidFileReader.ReadData(
                   SourceFileName,
                   Values,
                   formatKind,
                   hemisphere,
                   ref spacingNorthSouth,
                   ref spacingEastWest,
                   out minX,
                   out minY,
                   out maxX,
                   out maxY,
                   out ellipsoidName);
    }

    private IList<Vector3D> ReadDataUserDefined(out double minX, out double minY, out double maxX, out double maxY)
    {
      var values = new List<Vector3D>();
      char[] delimiter = columnDelimiter.ToCharArray();
      CultureInfo cultureInfo;
      // An empty or null choice parses with en-US rules, "System" uses the current culture, and
      // any other value is taken as a culture name, which throws if that name is unknown.
      switch (SelectedDecimalSeparator.Value)
      {
        case null:
        case "":
          {
            cultureInfo = new CultureInfo("en-US");
            break;
          }

        case "System":
          {
            cultureInfo = CultureInfo.CurrentCulture;
            break;
          }

        default:
          {
            cultureInfo = new CultureInfo(SelectedDecimalSeparator.Value);
            break;
          }
      }

      // Extents start inverted so the first accepted point sets all four bounds; if no row is
      // accepted they stay at MaxValue/MinValue.
      minX = double.MaxValue;

      minY = double.MaxValue;

      maxX = double.MinValue;

      maxY = double.MinValue;

      for (int rowIndex = startRowIndex; rowIndex < Values.Count; rowIndex++)
      {
        string[] columns = Values[rowIndex].Split(delimiter);

        if (treatAsOne)
        {
          // With treatAsOne, empty fields from repeated delimiters are removed, so column indexes
          // count only non-empty fields; "1,,2" gives two columns, not three.
          columns = columns.Where(item => !string.IsNullOrEmpty(item)).ToArray();
        }

        double x = double.NaN;

        double y = double.NaN;

        // 0x7FFF (32767) marks a point without a usable height; it stays when no Z column is
        // mapped, and excluded codes reset z to it.
        double z = 0x7FFF;

        string code = string.Empty;

        for (int columnIndex = 0; columnIndex < columns.Length; columnIndex++)
        {
          string value = columns[columnIndex];

          // Columns with no entry in columnSelections are ignored; a later column of the same kind
          // overwrites an earlier one.
          if (!columnSelections.TryGetValue(columnIndex, out ColumnContentKind columnDefinition))
          {
            continue;
          }

          switch (columnDefinition)
          {
            case ColumnContentKind.POD:
              {
                code = value;
                break;
              }

            case ColumnContentKind.X:
              {
#if OTHER_DOMAIN_VERSION
                x = !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo, out x) ? double.NaN : Alrinor.Sprout.Math.Units.Extensions.ToDistance(x, LinearUnit);
#endif
                break;
              }

            case ColumnContentKind.Y:
              {
                // In the southern hemisphere the sign is flipped before unit conversion, so a file
                // value of 12.5 is read as -12.5.
#if OTHER_DOMAIN_VERSION
                y = !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo, out y) ? double.NaN : Alrinor.Sprout.Math.Units.Extensions.ToDistance(hemisphere == Hemisphere.South ? -y : y, LinearUnit);
#endif
                break;
              }

            case ColumnContentKind.Z:
              {
                // An unparsable height becomes NaN, not the 0x7FFF marker, and the row is still
                // kept because only x and y are checked below.
#if OTHER_DOMAIN_VERSION
                z = !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo, out z) ? double.NaN : Alrinor.Sprout.Math.Units.Extensions.ToDistance(z, LinearUnit);
#endif
                break;
              }

            case ColumnContentKind.Longitude:
              {
#if OTHER_DOMAIN_VERSION
                x = !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo, out x) ? double.NaN : Alrinor.Sprout.Math.Units.Extensions.ToLongitude(x, AngularUnit);
#endif
                break;
              }

            case ColumnContentKind.Latitude:
              {
#if OTHER_DOMAIN_VERSION
                y = !double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, cultureInfo, out y) ? double.NaN : Alrinor.Sprout.Math.Units.Extensions.ToLatitude(hemisphere == Hemisphere.South ? -y : y, AngularUnit);
#endif
                break;
              }

            default:
              {
                continue;
              }
          }
        }

        // A row is dropped only when either horizontal value is missing or unparsable; rows before
        // startRowIndex are never read.
        if (double.IsNaN(x) || double.IsNaN(y))
        {
          continue;
        }

        // Heights at points whose code equals pointCode are replaced by the no-height marker; the
        // comparison is ordinal and case-sensitive.
        if (excludePointCode && !string.IsNullOrEmpty(pointCode) && string.Equals(pointCode, code))
        {
          z = 0x7FFF;
        }

        // Extents and the stored vector both put y first and x second, so Vector3D.X holds the
        // north/latitude value and Vector3D.Y the east/longitude value.
        UpdateExtends(ref minX, ref minY, ref maxX, ref maxY, y, x);

        values.Add(new Vector3D(y, x, z));
      }

      // Sorting by X then Y orders points by the north/latitude value first, then by the
      // east/longitude value, because of the swap made when each vector is built.
      return values.OrderBy(item => item.X).ThenBy(item => item.Y).ToList();
    }

    private IEnumerable<ColumnDefinitionItem> GetValidColumnDefinitions()
    {
      // The None entry always comes first so a column can be left unmapped; local systems offer
      // X/Y, all others latitude/longitude.
      var result = new List<ColumnDefinitionItem> { ColumnDefinitionItemDictionary[ColumnContentKind.None] };
      if (coordinateSystemKind == CoordinateSystemKind.Local)
      {
        result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.X]);
        result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.Y]);
      }
      else
      {
        result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.Latitude]);
        result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.Longitude]);
      }

      result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.Z]);
      result.Add(ColumnDefinitionItemDictionary[ColumnContentKind.POD]);
      return result;
    }

    private void OnStartRowChanged(int value)
    {
      // No action is sent before the view is attached or while no rows are loaded.
      if (DataView != null && Values.Count > 0)
      {
#if OTHER_DOMAIN_VERSION
        DataView.PerformAction(string.Format(CultureInfo.InvariantCulture, "@ViewModel", value));
#endif
      }
    }
  }
}
