/*
 * Static helpers for GNSS commands in this partial class. They find the active document context
 * and the ExePath that an installer wrote to the registry. They build GNSS processing report input
 * as a map from processing result to kernel result to positions, and give out a writable copy of
 * the GNSS settings. They also toggle reference-station favourites as one history operation and
 * check an interval's processing tool. Several helpers take `object` and cast it inside, so
 * callers must pass an `IDocumentContext` or an `IGNSSProcessingResult`. Each helper returns null,
 * or does nothing, when the context or its perspective is missing.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss;

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Components.Views;
using Alrinor.Sprout.Windows.UserControls.Behaviors;
using Alrinor.Sprout.Workspace;

using Telerik.Windows.Controls;

using Microsoft.Win32;
using NLog;

public abstract partial class Assembly
{

    /// <summary>
    /// Uses the argument when it already is a document context. Otherwise it falls back to the
    /// project context of the first registered manager, and returns null when there is no manager
    /// or no project context.
    /// </summary>
    private static IDocumentContext GetDocumentContext(object arg)
    {
        IDocumentContext documentContext = arg as IDocumentContext;

        if (documentContext is null)
        {
            // Only the first manager returned by the IoC container is asked, even if several are
            // registered.
            IDocumentContextManager manager = IoC.GetAll<IDocumentContextManager>().FirstOrDefault();

            if (manager is null || !manager.TryGetProjectDocumentContext(out documentContext))
            {
                return null;
            }
        }

        return documentContext;
    }

    /// <summary>
    /// Reads the "ExePath" value from the installer key in HKLM. It returns null when neither key
    /// exists or when the value is missing, empty or only whitespace.
    /// </summary>
    private static string GetEllipseNeoExecutablePath()
    {
        object exePathValue = null;

        // The Wow6432Node path is where entries from a 32-bit installer land on 64-bit Windows, so
        // it is tried before the native path.
        RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Alrinor Geosystems AG\\Alrinor Captivate.NET\\NeonetSetupInstaller");

        if (registryKey is null)
        {
            registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Alrinor Geosystems AG\\Alrinor Captivate.NET\\NeonetSetupInstaller");

            if (registryKey is null)
            {
                return null;
            }
        }

        exePathValue = registryKey.GetValue("ExePath");

        if (exePathValue is not null)
        {
            string exePath = exePathValue.ToString();

            if (!string.IsNullOrWhiteSpace(exePath))
            {
                return exePath;
            }
        }

        return null;
    }

    /// <summary>
    /// Works in two modes. If the parameters carry selected view models, it collects positions from
    /// those. Otherwise it resolves one processing result and an optional position filter. It
    /// returns null for a missing or disposed perspective.
    /// </summary>
    private static IDictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>> GetReportParameters(
        object gnssProcessingReportParameters)
    {
        IDocumentContext documentContext = ((GNSSProcessingReportParameters)gnssProcessingReportParameters)?.DocumentContext;

        if (documentContext?.Perspective is null || documentContext.Perspective.IsDisposed)
        {
            return null;
        }

        var reportParameters = new Dictionary<IGNSSProcessingResult, IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>>();

        IEnumerable<IDomainItemViewModel> domainItemViewModels = ((GNSSProcessingReportParameters)gnssProcessingReportParameters).DomainItemViewModels;

        if (domainItemViewModels is not null)
        {
            // For each selection extension marked StaticAsKinematic, its kernel result maps to a
            // one-element array holding only its static position.
            foreach (ISelectionExtensionProvider itemViewModel in domainItemViewModels.OfType<ISelectionExtensionProvider>())
            {
                if (itemViewModel.GetSelectionExtension() is GNSSKernelResultSelectionExtension gnssKernelResultSelectionExtension &&
                    gnssKernelResultSelectionExtension.StaticAsKinematic)
                {
                    // Creates the inner dictionary the first time a processing result is seen.
                    // Later kernel results of the same processing result share that dictionary.
                    IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>> gnssKernelResultReportParameters =
                        reportParameters.GetOrAdd(
                            gnssKernelResultSelectionExtension.GNSSProcessingResult,
                            gnssProcessingResult => new Dictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>());

                    if (gnssKernelResultReportParameters is null)
                    {
                        continue;
                    }

                    // TryAdd keeps the first entry, so a kernel result selected twice keeps its
                    // first static position.
                    gnssKernelResultReportParameters.TryAdd(
                        gnssKernelResultSelectionExtension.GNSSKernelResult,
                        new[] { gnssKernelResultSelectionExtension.ExtendedGNSSKernelResult.StaticGNSSPosition });
                }
            }

            // Grid rows are grouped first by processing result and then by kernel result. This
            // gives every kernel result the list of its selected positions.
            foreach (IGrouping<IGNSSProcessingResult, IGNSSPositionGridViewModel> grouping in domainItemViewModels
                         .Where(domainItemViewModel => domainItemViewModel is IGNSSPositionGridViewModel)
                         .OfType<IGNSSPositionGridViewModel>()
                         .GroupBy(gnssPositionGridViewModel => gnssPositionGridViewModel.GNSSProcessingResult))
            {
                var gnssKernelResultReportParameters =
                    grouping
                        .GroupBy(gnssPositionGridViewModel => gnssPositionGridViewModel.GNSSKernelResult)
                        .ToDictionary(group => group.Key, group => group.Select(gnssPositionGridViewModel => gnssPositionGridViewModel.GNSSPosition));

                // If the loop above already added this processing result, TryAdd returns false and
                // these grid positions are not added for it.
                reportParameters.TryAdd(grouping.Key, gnssKernelResultReportParameters);
            }
        }
        else
        {
            // Single-result mode: the processing result is resolved through the document's
            // resolver, and an unresolved result gives null.
            GNSSProcessingResult gnssProcessingResult = ((GNSSProcessingReportParameters)gnssProcessingReportParameters).GNSSProcessingResult.GetObject(documentContext.Resolver);

            if (gnssProcessingResult is null)
            {
                return null;
            }

            IEnumerable<IGNSSPosition> gnssPositions = null;

            IEnumerable<ObjectProvider<GNSSPosition>> positions = ((GNSSProcessingReportParameters)gnssProcessingReportParameters).GNSSPositions;

            if (positions is not null)
            {
                // Null providers and providers that don't resolve are dropped. When no position
                // list was passed, gnssPositions stays null, which means "report every position".
                gnssPositions =
                    positions
                        .WhereNotNull()
                        .Select(objectProvider => objectProvider.GetObject(documentContext.Resolver))
                        .WhereNotNull()
                        .ToList();
            }

            // Any other null from the overload, such as a failed read, leaves the outer dictionary
            // empty instead of null.
            IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>> gnssKernelResultReportParameters = GetReportParameters(gnssProcessingResult, gnssPositions, documentContext);

            if (gnssKernelResultReportParameters is not null)
            {
                _ = reportParameters.TryAdd(gnssProcessingResult, gnssKernelResultReportParameters);
            }
        }

        return reportParameters;
    }

    /// <summary>
    /// Groups the result's kernel positions by kernel result and keeps only those in the optional
    /// filter. It returns null on a missing or disposed perspective, on a failed lookup or on an
    /// exception.
    /// </summary>
    private static IDictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>> GetReportParameters(object gnssProcessingResult, IEnumerable<IGNSSPosition> gnssPositions, object documentContext)
    {
        if (gnssProcessingResult is null || ((IDocumentContext)documentContext)?.Perspective is null || ((IDocumentContext)documentContext).Perspective.IsDisposed)
        {
            return null;
        }

        // A private list is needed because matches are removed from it as they are found, which
        // would otherwise change the caller's collection.
        var gnssPositionsToReport = gnssPositions is null ? null : gnssPositions.ToList();
        Dictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>> reportParameters = null;

        try
        {
            using ICatalogOperationUnit operationUnit = ((IDocumentContext)documentContext).Catalog.BeginRead();

            // If the result has no kernel result group, reportParameters stays null and null is
            // returned.
            if (((IResult)gnssProcessingResult).TryGetResult(operationUnit, out GNSSKernelResultGroup gnssKernelResultGroup))
            {
                reportParameters = new Dictionary<IGNSSKernelResult, IEnumerable<IGNSSPosition>>();

                foreach (IGNSSKernelResult gnssKernelResult in gnssKernelResultGroup.KernelResults.WhereNotNull())
                {
                    var gnssPositionsForReport = new List<IGNSSPosition>();

                    foreach (IGNSSPosition gnssPosition in gnssKernelResult.Positions)
                    {
                        if (gnssPositionsToReport is null)
                        {
                            gnssPositionsForReport.Add(gnssPosition);
                        }
                        else if (gnssPositionsToReport.Remove(gnssPosition))
                        {
                            gnssPositionsForReport.Add(gnssPosition);

                            if (gnssPositionsToReport.Count is 0)
                            {
                                // Only the inner loop ends here. Later kernel results still run,
                                // but with an empty filter they match nothing and are skipped
                                // below.
                                break;
                            }
                        }
                    }

                    // Kernel results with no matching positions are left out of the map
                    // altogether.
                    if (gnssPositionsForReport.Count > 0)
                    {
                        reportParameters.TryAdd(gnssKernelResult, gnssPositionsForReport);
                    }
                }
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
            return null;
        }

        return reportParameters;
    }

    /// <summary>
    /// Passes the query cache's technical points, instrument setups, baselines and chains to the
    /// processing result, which works out the stored position ids.
    /// </summary>
    private static HashSet<int> GetStoredGNSSPositionIds(object documentContext, object gnssProcessingResult) =>
        ((IGNSSProcessingResult)gnssProcessingResult).GetStoredGNSSPositionIds(((IDocumentContext)documentContext).QueryCache.TechnicalPoints, ((IDocumentContext)documentContext).QueryCache.GNSSInstrumentSetups, ((IDocumentContext)documentContext).QueryCache.GNSSBaselines, ((IDocumentContext)documentContext).QueryCache.GNSSChains);

    /// <summary>
    /// Returns null for null, a non-technical-point, a point without a position or a missing
    /// context. Otherwise the result is computed through ExtendedPosition in the context's
    /// perspective.
    /// </summary>
    private static IPosition GetWGS84CartesianPosition(object technicalPoint, object documentContext)
    {
        IPosition position;

        switch (technicalPoint)
        {
            case null:
                return null;

            case ITechnicalPoint _:
                {
                    position = ((ITechnicalPoint)technicalPoint).Position;

                    break;
                }

            default:
                return null;
        }

        if (position is null)
        {
            return null;
        }

        if (documentContext is null)
        {
            return null;
        }

        // The raw Position is only checked for null. The value returned is the WGS84 Cartesian one
        // from ExtendedPosition.
        position = new ExtendedPosition((ITechnicalPoint)technicalPoint, ((IDocumentContext)documentContext).Perspective).WGS84CartesianPosition;

        return position;
    }

    /// <summary>
    /// Returns null when the context, its GNSS settings or their current value is missing.
    /// Otherwise it returns the CreateWritableClone result with ProcessingParameters always set.
    /// </summary>
    private static GNSSSettings GetWritableGNSSSettings(object documentContext)
    {
        GNSSSettings gnssSettings;

        switch (documentContext)
        {
            case null:
                return null;

            default:
                {
                    if (((IDocumentContext)documentContext).GNSSSettings is null)
                    {
                        return null;
                    }

                    gnssSettings = (GNSSSettings)((IDocumentContext)documentContext).GNSSSettings.Current;

                    break;
                }
        }

        if (gnssSettings is null)
        {
            return null;
        }

        // From here on, changes go to the object returned by CreateWritableClone, not to the
        // instance from Current.
        gnssSettings = gnssSettings.CreateWritableClone();

        if (gnssSettings.ProcessingParameters is null)
        {
            // Callers can rely on ProcessingParameters being non-null and write to it directly.
            gnssSettings.ProcessingParameters = new GNSSProcessingParameters();
        }

        return gnssSettings;
    }

    /// <summary>
    /// Flips IsFavourite on every given station. Each station gets a modify operation that replaces
    /// it with a copy, and all of them are passed to the catalog history as one single or composite
    /// operation.
    /// </summary>
    private static void GNSSReferenceStationToggleFavourites(object obj)
    {
        if (obj is not GNSSReferenceStationToggleFavouritesParameters commandParameters)
        {
            return;
        }

        if (commandParameters.Stations is null || !commandParameters.Stations.Any())
        {
            return;
        }

        List<Operation> operations = new ();
        // The project context always comes from the first manager. The command parameters carry no
        // context.
        IDocumentContext documentContext = IoC.GetAll<IDocumentContextManager>().FirstOrDefault()?.GetProjectDocumentContext();

        if (documentContext is null)
        {
            return;
        }

        IEnumerable<GNSSReferenceStation> gnssReferenceStations = commandParameters.Stations;

        if (gnssReferenceStations is not null)
        {
            foreach (GNSSReferenceStation gnssReferenceStation in gnssReferenceStations)
            {
                GNSSReferenceStation newGnssReferenceStation = new (gnssReferenceStation)
                {
                    IsFavourite = !gnssReferenceStation.IsFavourite,
                };

                operations.Add(Operation.Factory.NewModifyOperation(gnssReferenceStation, newGnssReferenceStation));
            }
        }

        if (!operations.Any())
        {
            return;
        }

        documentContext.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(operations));
    }

    /// <summary>
    /// Looks up the interval's metadata Id in the selection. An Id that isn't there counts as
    /// false.
    /// </summary>
    private static bool IsInitAutomatic(object interval, Dictionary<string, ProcessingTool> processingSelection) =>
        processingSelection.TryGetValue(((IMetadataProvider)interval).Id(), out ProcessingTool processingTool) && processingTool is ProcessingTool.InitAutomatic;

    /// <summary>
    /// Same lookup as IsInitAutomatic, but it checks for ProcessingTool.Reference.
    /// </summary>
    private static bool IsReference(object interval, Dictionary<string, ProcessingTool> processingSelection) => processingSelection.TryGetValue(((IMetadataProvider)interval)
        .Id(), out ProcessingTool processingTool) &&
        processingTool is ProcessingTool.Reference;
}
