/*
 * Turns the web feature info items the user has selected into codes and packages them as an
 * undoable change to the catalog's code lookup table. It also loads the tool's mouse cursor from a
 * resource dictionary. The operation builder reads the catalog inside a read unit. It then merges
 * the new codes into a clone of the current table and returns an operation rather than applying
 * the change itself.
 */
#region Using Directives

using System;
using static Alrinor.Sprout.Windows.Components.Extensions;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using GeoJSON.Net.Feature;
using GeoJSON.Net.Geometry;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Geospatial;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Telemetry.Contracts;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;

using NLog;

#endregion

namespace Alrinor.Sprout.Windows.Components.Geospatial.Tools;

using Resources = Alrinor.Sprout.Windows.Components.Geospatial.Properties.Resources;

/// <summary>
/// Mouse info for web service feature info layer
/// </summary>
public sealed partial class WebServiceFeatureInfoViewModel : Screen, IViewModeHandler,
 IWeakEventListener<ISettingsChangedEventArgs<ServiceSettings>>,
 IWeakEventListener<ProjectDeactivatingEventArgs>,
 IWeakEventListener<ProjectPostActivatedEventArgs>
{
    #region Public Methods and Operators

    private Operation? GetCreateCodeOperation()
    {
        // Only selected tree nodes contribute; a null item collection and an empty selection both
        // lead to the early null return below.
        List<NodeViewModel<WebFeatureInfoItemViewModel>>? items = WebFeatureInfoItemViewModels?
         .Where(item => item.IsSelected).ToList();
        if (items is null || items.Count == 0) return null;

        using ICatalogOperationUnit catalogOperationUnit =
         (ICatalogOperationUnit)DocumentContext.Catalog.BeginRead();

        // SingleOrDefault throws if the catalog holds more than one lookup table. When the catalog
        // holds none, a new empty table stands in as the operation's original state.
        CodeLookupTable codeLookupTable =
         catalogOperationUnit.Get<CodeLookupTable>().SingleOrDefault();
        if (codeLookupTable is null) codeLookupTable = new CodeLookupTable();

        // code table builder
        CodeTableBuilder codeTableBuilder = new();

        // code group
        CodeGroup codeGroup = CodeGroup.CreateDefaultCodeGroup();

        // Items with a null Value, or whose CreateCode returns null, are dropped here.
        IEnumerable<ICode> codes = items.Select(item => item.Value?.CreateCode()).WhereNotNull();
        // Codes are deduplicated by name, keeping the first. For example, two selected items both
        // yielding a code named "Road" add only one entry. The string CompareTo used here is a
        // culture-sensitive comparison, not an ordinal one.
        foreach (ICode? code in codes)
            if (!codeGroup.Codes.Any(c => c.Name.CompareTo(code.Name) == 0))
            {
                codeGroup.Codes.Add(code);
            }

        // This is reached when the selection produced no codes at all, so no empty code group is
        // ever written.
        if (codeGroup.Codes.Count == 0) return null;

        // add the code group to the code table builder
        codeTableBuilder.AddCodeGroup(codeGroup);

        // The change goes into a writable clone of the table, and a modify operation from the old
        // table to the clone makes it undoable.
        CodeLookupTable lookupTable = (CodeLookupTable)codeLookupTable.CreateWritableClone();

        // user entered code lookup table
        lookupTable.AddFieldCodeTable(DataSource.UserEntered, codeTableBuilder, true);

        // terrain classification operation
        Operation? operation = Operation.Factory.NewModifyOperation(codeLookupTable, lookupTable);
        return operation;
    }

    private async Task GetFeatureImages(double wgs84Latitude, double wgs84Longitude)
    {
    }

    private async Task GetFeatureInfo(TileDefinition tileDefinition, ExtendedPosition extendedPosition)
    {
    }

    private async Task GetFeatureReverseGeocoding(double wgs84Latitude, double wgs84Longitude)
    {
    }

    private void LoadCursor()
    {
        SharedResourceDictionary cursorDictionary = new();

        cursorDictionary.Source = new Uri("/Cursors/BaseLayer/WebService.cur", UriKind.Relative);
        // The "ButtonPressed" entry must be a FrameworkElement, or the cast throws. Only its
        // Cursor property is kept, in the cursor field.
        cursor = ((FrameworkElement)cursorDictionary["ButtonPressed"]).Cursor;
    }

    #endregion
}
