using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
// (namespace in no part) using Alrinor.Sprout.Model.Toolbag.Factories;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Service.Localization.Contracts;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Extensions;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
// (namespace in no part) using Alrinor.Sprout.Windows.Extensions;
// (namespace in no part) using Alrinor.Sprout.Windows.UserControls.Services;
// (namespace in no part) using Alrinor.Sprout.Windows.UserControls.Services.Notifications;
using SevenZip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    public sealed partial class CreateGeoidFileViewModel : ValidatingScreen, IValidationRuleProvider, IColumnDefinitionProvider
    {
        /// <summary>
        /// Remove column selections that do not belong to columns in the definition list
        /// </summary>
        private void RemoveNotAvailableColumnSelection()
        {
            var selectionChanged = false;

#if OTHER_DOMAIN_VERSION
            var availableDestinations = columnDefinitionItems.Select(c => c.ColumnContentKind).ToHashSet();
#endif
            var columnSelectionKeys = columnSelections.Keys.ToArray();

            // DataView.Table.Columns.Count - 2 is the highest index kept. With 5 table columns,
            // selections at index 4 or above are removed. With no DataView this is null and no
            // index is dropped for range.
            var lastSelectionIndex = DataView?.Table.Columns.Count - 2;

            foreach (var selectedColumnIndex in columnSelectionKeys)
            {
                if (lastSelectionIndex == null || selectedColumnIndex <= lastSelectionIndex)
                {
                    var selectedDestination = columnSelections[selectedColumnIndex];
#if OTHER_DOMAIN_VERSION
                    if (availableDestinations.Contains(selectedDestination))
                    {
                        continue;
                    }
#endif

                    var replacedByBuddy = false;
                    foreach (var columnPair in ColumnContentPairs.Value)
                    {
                        if (!columnPair.Contains(selectedDestination))
                        {
                            continue;
                        }

                        // Pairs with no offered member cannot supply a replacement, so the search
                        // goes on. If every pair fails, the selection is removed below.
#if OTHER_DOMAIN_VERSION
                        if (!columnPair.Any(availableDestinations.Contains))
                        {
                            continue;
                        }
#endif

                        // A selection whose kind is no longer offered moves to the first offered
                        // kind of its pair, keeping the column assigned instead of clearing it.
#if OTHER_DOMAIN_VERSION
                        var missingBuddyColumnKind = columnPair.First(availableDestinations.Contains);
#endif
#if OTHER_DOMAIN_VERSION
                        columnSelections[selectedColumnIndex] = missingBuddyColumnKind;
#endif

                        replacedByBuddy = true;
                        selectionChanged = true;
                        break;
                    }

                    if (!replacedByBuddy)
                    {
                        // The non-short-circuiting | makes Remove always run, while the flag stays
                        // true once any change happened.
                        selectionChanged = columnSelections.Remove(selectedColumnIndex) | selectionChanged;
                    }
                }
                else
                {
                    selectionChanged = columnSelections.Remove(selectedColumnIndex) | selectionChanged;
                }
            }

            if (selectionChanged)
            {
                // Raised only when a selection was replaced or removed, so listeners are not
                // notified for a pass that changed nothing.
#if OTHER_DOMAIN_VERSION
                chl?.Invoke(this, EventArgs.Empty);
#endif
            }
        }

        private void UpdateDefinitionItemsIsEnabled()
        {
            HashSet<ColumnContentKind> selectedDestinations;

            // Get all column contents which already selected
            selectedDestinations = new HashSet<ColumnContentKind>();
            foreach (var p in columnSelections)
            {
                // NONE is always available
                if (p.Value == ColumnContentKind.None)
                {
                    continue;
                }

                selectedDestinations.Add(p.Value);
            }

            // Set disable column definition item if it is in the selected contents
            foreach (var columnDefinitionItem in columnDefinitionItems)
            {
                // A kind already chosen for one column is disabled, so it cannot be picked for a
                // second column.
#if OTHER_DOMAIN_VERSION
                columnDefinitionItem.IsEnabled = !selectedDestinations.Contains(columnDefinitionItem.ColumnContentKind);
#endif
            }
        }

        private string ValidateColumnSelection()
        {
            // Column mapping only applies to ASCII input. Other formats always pass.
            if (formatKind != GeoidFileFormatKind.AsciiFormat)
            {
                return string.Empty;
            }
            switch (coordinateSystemKind)
            {
#if OTHER_DOMAIN_VERSION
                case CoordinateSystemKind.Projected:
                    // In projected srs mode, there must be at least either a latitude or a longitude.
                    if (!columnSelections.Values.Contains(ColumnContentKind.Latitude) && !columnSelections.Values.Contains(ColumnContentKind.LeastEasting))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfLatitudeOrLongitude;
                    }
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case CoordinateSystemKind.Geocentric:
                    // In geocentric mode, there must be latitude, longitude and height columns.
                    if (!columnSelections.Values.Contains(ColumnContentKind.Latitude))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfLatitude;
                    }
                    if (!columnSelections.Values.Contains(ColumnContentKind.LeastEasting))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfLongitude;
                    }
                    if (!columnSelections.Values.Contains(ColumnContentKind.Height))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfHeight;
                    }
                    break;
#endif
#if OTHER_DOMAIN_VERSION
                case CoordinateSystemKind.Geodetic:
                    // In geodetic mode, there must be at least either a latitude or a longitude, and a height.
                    if (!columnSelections.Values.Contains(ColumnContentKind.Latitude) && !columnSelections.Values.Contains(ColumnContentKind.LeastEasting))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfLatitudeOrLongitude;
                    }
                    if (!columnSelections.Values.Contains(ColumnContentKind.Height))
                    {
                        return Properties.Resources.FieldFile_ColumnSelection_Error_LackOfHeight;
                    }
                    break;
#endif
                default:
                    // Any coordinate system kind not handled above is rejected instead of being
                    // treated as valid.
                    throw new ArgumentOutOfRangeException();
            }

            return string.Empty;
        }

        private string ValidateSelectedEllipsoid()
        {
            if (formatKind != GeoidFileFormatKind.AsciiFormat)
            {
                return string.Empty;
            }
#if OTHER_DOMAIN_VERSION
            if (coordinateSystemKind != CoordinateSystemKind.Geocentric)
            {
                return string.Empty;
            }
#endif
            // Reference comparison against the shared "none" entry. Only geocentric ASCII input
            // requires a real ellipsoid.
#if OTHER_DOMAIN_VERSION
            if (selectedEllipsoid == chx)
            {
                return Properties.Resources.RTH_ErrorTx_NoEllipsoidSelected;
            }
#endif
            return string.Empty;
        }

        static CreateGeoidFileViewModel()
        {
            ColumnContentPairs = new Lazy<List<List<ColumnContentKind>>>(CreateColumnContentPairs);

            var noEllipsoid = new Ellipsoid()
            {
                Name = Properties.Resources.DefaultValue_None,
            };
            // The "none" entry carries WGS84 axes so it stays a usable ellipsoid object. It is
            // recognised by reference comparison, never by its values.
            noEllipsoid.SemiMajorAxis = Ellipsoid.WGS84Ellipsoid.SemiMajorAxis;
            noEllipsoid.Flattening = Ellipsoid.WGS84Ellipsoid.Flattening;
#if OTHER_DOMAIN_VERSION
            chx = noEllipsoid;
#endif
        }

        /// <summary>
        /// Create the field file.
        /// </summary>
        private void DoCreate()
        {
            BusyTicket busyTicket = null;
            try
            {
#if OTHER_DOMAIN_VERSION
                busyTicket = UserDialogService.StartNotification(
                    CoordinateSystemManagerService,
                    this,
                    Properties.Resources.UserDialog_GeneratingFile,
                    string.Empty,
                    PrintProgressKind.Indeterminate,
                    CancellationToken.None);
#endif

                // Every early return still reaches the finally block, which ends the busy
                // notification. In those cases no file is written and nothing is imported.
                if (Values.Count == 0)
                {
                    return;
                }

                // Check data view.
                var dataPoints = GetData(out var upperLeftX, out var upperLeftY, out var lowerRightX, out var lowerRightY, out var ellipsoidName);
                if (dataPoints == null)
                {
                    return;
                }

                if (dataPoints.Count == 0)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(ellipsoidName))
                {
                    // The ellipsoid named by the data overrides the user's choice. If no entry has
                    // that name, selectedEllipsoid becomes null.
                    selectedEllipsoid = Ellipsoids.FirstOrDefault(e => e.Name == ellipsoidName);
                }

                var param = new GeoidFieldFileConverterParam
                {
                    ApplyOnLocalSide = applyOnLocalSide,
                    Description = description,
                    Ellipsoid = selectedEllipsoid == chx ? null : selectedEllipsoid,
#if OTHER_DOMAIN_VERSION
                    Interpolator = interpolationKind,
                    LowerRight = new Vector2D(lowerRightX, lowerRightY),
                    UpperLeft = new Vector2D(upperLeftX, upperLeftY),
#endif
                    SpacingEastWest = SpacingEastWest,
                    SpacingNorthSouth = SpacingNorthSouth,
#if OTHER_DOMAIN_VERSION
                    System = SystemKind,
                    TargetFileName = TargetFileName
#endif
                };

                var converter = new GeoidFieldFileConverter();
                // Only the Z values go to the converter. The grid extent comes from the corners
                // returned by GetData.
                converter.Convert(dataPoints.Select(p => p.Z), param);

                // Import runs only when the converter actually produced the target file.
                if (File.Exists(TargetFileName))
                {
#if OTHER_DOMAIN_VERSION
                    GeoidModelImporter.Import(TargetFileName, coordinateSystemManagerContext.GeoidModels);
#endif
                }
            }
            finally
            {
                if (busyTicket != null)
                {
                    busyTicket.Dispose();
                }
            }
        }

        /// <summary>
        /// The screen closes whatever the task's outcome, including faults.
        /// </summary>
        private void CreateCallback(Task t)
        {
            this.CloseScreen(null);
        }

        /// <summary>
        /// The preceding task is ignored. Creation first reloads the data view so DoCreate works on
        /// current data.
        /// </summary>
        private Task CreateAsync(Task _)
        {
#if OTHER_DOMAIN_VERSION
            return RefreshDataView();
#endif
#if !OTHER_DOMAIN_VERSION
            return default;
#endif
        }

        private string GetTargetFilePathErrorMessage()
        {
            if (!string.IsNullOrEmpty(TargetFileName))
            {
                return string.Empty;
            }

            return Properties.Resources.FieldFile_TargetFilePath_ToolTip;
        }

        /// <summary>
        /// Get the exception message for a faulty source file path.
        /// </summary>
        /// <returns>The exception message (empty string if valid).</returns>
        private string GetSourceFilePathErrorMessage()
        {
            if (string.IsNullOrEmpty(SourceFileName))
            {
                return Properties.Resources.FieldFile_SourceFilePath_ToolTip;
            }
            // The file's existence is checked on every validation, so a file deleted after
            // selection turns the field invalid.
            if (File.Exists(SourceFileName))
            {
                return string.Empty;
            }
            return Properties.Resources.FieldFile_SourceFilePath_ToolTip;
        }

        /// <summary>
        /// Get the exception message for a faulty spacing.
        /// </summary>
        /// <returns>The exception message (empty string if valid).</returns>
        private string GetSpacingEastWestErrorMessage()
        {
            // A zero spacing is only an error for ASCII input. AlmostZero also rejects values
            // within the library's tolerance.
            if (!MathPrecision.AlmostZero(spacingEastWest) || formatKind != GeoidFileFormatKind.AsciiFormat)
            {
                return string.Empty;
            }
            return Properties.Resources.Validation_FieldMustNotBeZero;
        }

        private string GetSpacingNorthSouthErrorMessage()
        {
            if (!MathPrecision.AlmostZero(spacingNorthSouth) || formatKind != GeoidFileFormatKind.AsciiFormat)
            {
                return string.Empty;
            }
            return Properties.Resources.Validation_FieldMustNotBeZero;
        }
    }
}
