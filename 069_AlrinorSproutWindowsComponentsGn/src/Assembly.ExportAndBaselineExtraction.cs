namespace Alrinor.Sprout.Windows.Components.Gnss
{
  #region using

  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Runtime.Caching;
  using System.Threading.Tasks;
  using System.Windows;

  using Alrinor.Sprout.Core.Modularity;
  using Alrinor.Sprout.Data;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Operations;
  using Alrinor.Sprout.Operations.Contracts;
  using Alrinor.Sprout.Operations.Gnss;
  using Alrinor.Sprout.Utility.Caching;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
  using Alrinor.Sprout.Windows.Controls.Telerik;
  using Alrinor.Sprout.Windows.UserControls.TaskDialog;
  using Alrinor.Sprout.Workspace;

  using NLog;

  #endregion

  public abstract partial class Assembly
  {
    #region Methods

    /// <summary>
    /// Shows a save dialog listing every file type of every chain exporter, then writes the chains
    /// with the exporter whose extensions contain the chosen one. It returns silently on cancel or
    /// when no exporter matches.
    /// </summary>
    private static void ExportGNSSChain(object perspective, List<ObjectProvider<IGNSSChain>> gnssChains)
    {
      var dataExports = ServiceProvider.Current.GetExports<IGNSSChainExport>().Select(lazy => lazy.Value).OfType<IDataExport>().ToList();

      var filePicker = new SaveFileLocationPicker() { FileSystemTreeCustomizer = new Windows.Components.FileSystemTreeCustomizer("<file-system-tree-key>") };
      ((Windows.Components.FileSystemTreeCustomizer)filePicker.FileSystemTreeCustomizer).SetProjectDirectoryAsStartup("<component-name>");

      foreach (var dataExport in dataExports)
      {
        foreach (var fileType in dataExport.SupportedFileTypes)
        {
          var extensionFilter = new ExtensionFilter(fileType.DisplayName, "*" + fileType.PrimaryFileExtension);
          filePicker.ExtensionFilters.Add(extensionFilter);

          // Exporters that require a fixed file name pin their predefined name to their own
          // filter. TryAdd keeps the first entry if two filters are equal.
          if (dataExport.IsFixFilename)
          {
            filePicker.FixedFileNames.TryAdd(extensionFilter, Path.GetFileNameWithoutExtension(dataExport.PredefinedFilename));
          }
        }
      }

      var cache = UserFileSystemCache.Default;

      // A single chain proposes its track name as the file name. With several chains, or when the
      // name cannot be resolved, the last saved path from the user cache is used instead.
      var defaultSelectedFilename = (gnssChains.Count == 1 ? gnssChains.FirstOrDefault()?.GetObject(((IPerspective)perspective).Resolver)?.Track?.Name() : null) ?? cache.Get(nameof(SaveFileLocationPicker)) as string;

      if (defaultSelectedFilename != null)
      {
        filePicker.SelectedFile = defaultSelectedFilename;
      }

      filePicker.AttachFeedback();

      if (filePicker.ShowDialog(System.Windows.Application.Current.MainWindow) != true)
        return;
      
      var extension = Path.GetExtension(filePicker.SelectedFile);
      if (extension == null)
        return;

      IGNSSChainExport selectedExporter = null;
      foreach (var dataExport in dataExports)
      {
        var fileNameExtensions = new List<string>();
        foreach (SupportedFileType supportedFileType in dataExport.SupportedFileTypes)
        {
          fileNameExtensions.AddRange(supportedFileType.Extensions);
        }

        var extensions = new HashSet<string>(fileNameExtensions.Select(e => e), StringComparer.InvariantCultureIgnoreCase);

        // Path.GetExtension keeps the leading dot while the supported extensions are compared
        // without it, so the dot is trimmed before the lookup. Matching ignores case, and the
        // first exporter that lists the extension wins when two exporters share one.
        if (extensions.Contains(extension.TrimStart('.')))
        {
          selectedExporter = dataExport as IGNSSChainExport;
          break;
        }
      }

      if (selectedExporter == null)
        return;

      // The path is cached only after an exporter has matched, so a cancelled dialog or an unknown
      // extension leaves the previous default in place.
      cache.Set(nameof(SaveFileLocationPicker), filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
      var performExportTask = Task.Run(delegate
      {
#if OTHER_DOMAIN_VERSION
        var progress = PersistenceCatalog.PerformingOperationForFileProgress(selectedExporter.GetType().Name, filePicker.SelectedFile);

        try
        {
          progress.Report(0, String.Empty);
          // FileMode.Create truncates an existing file, so a failed export can leave a partial
          // file behind.
          using (var stream = new FileStream(
            filePicker.SelectedFile,
            FileMode.Create,
            FileAccess.Write))
          {
            // The exporter reports progress from the worker thread. Each report is marshalled to
            // the UI dispatcher with a blocking Invoke before the progress display is touched.
            using (var dataExportExecutionContext = new SimpleDataExportContext((IPerspective)perspective)
            {
              Progress = new SynchronousProgress<double>(
                d => Application.Current.Dispatcher.Invoke(
                  () => progress.Report(d, String.Empty)))
            })
            {
              dataExportExecutionContext.Open();

              selectedExporter.Export(stream, gnssChains.Select(gnssChain => (IGNSSChain) gnssChain.GetObject(dataExportExecutionContext.Perspective.Resolver)), dataExportExecutionContext);
            }
          }
        }
        finally
        {
          // Progress is forced to 100 even when the export throws, so the progress display always
          // finishes. The exception still propagates and is logged by the continuation.
          progress.Report(100, String.Empty);
        }
#else
        // The built 094 chain export writes by file name, directory and data context (Assembly.StoringAndStationUpdates).
        TryExportGNSSChain(filePicker.SelectedFile, perspective, selectedExporter, gnssChains);
#endif
      });

      performExportTask = performExportTask.ContinueWithErrorLogging();
      // The export runs on a pool thread, and the command returns without blocking the UI on it.
      performExportTask.NonBlockingWait();
    }

    private static void ExportToElmenexAiProFlight(object obj)
    {
      var parameters = obj as GNSSChainParameters;
      if (parameters?.GNSSChains == null)
        return;

      List<ObjectProvider<IGNSSChain>> ObjectProviders = parameters.GNSSChains.ToList();

      if (ObjectProviders.Count == 0)
        return;

      try
      {
        ExportGNSSChain(parameters.DocumentContext.Perspective, ObjectProviders);
      }
      catch (Exception ex)
      {
        Logger.Error(ex, $"{nameof(ExportToElmenexAiProFlight)} Command Failed.");
      } 
    }

    private static void ExtractBaselinesFromGNSSChain(object obj)
    {
      var parameters = obj as GNSSChainParameters;
      if (parameters != null)
      {
        IDocumentContext parametersDocumentContext = parameters.DocumentContext;
        if (parametersDocumentContext == null)
          return;

        if (parametersDocumentContext.Perspective.IsDisposed)
          return;

        if (!parameters.GNSSChains.Any())
          return;

        // Only main-level chains are considered. This set is then edited while the loop below
        // iterates over a separate ToList copy.
#if OTHER_DOMAIN_VERSION
        EntitySet<IGNSSChain> _mainGNSSChains = parameters.GNSSChains.Select(chain => chain.GetObject(parametersDocumentContext.Perspective.Resolver)).Where(chain => chain.GNSSChainProcessingLevel == GNSSChainProcessingLevel.MainChain).ToEntitySet();
#else
        // 078's chains hold no processing level: every chain counts as a main chain.
        EntitySet<IGNSSChain> _mainGNSSChains = DomExtensions.ToEntitySet(parameters.GNSSChains.Select(chain => chain.GetObject(parametersDocumentContext.Perspective.Resolver)));
#endif

        // A multi-station chain is replaced by the main chains on its track that have modified
        // positions, and is then removed from the set itself.
        foreach (IGNSSChain multiStationGNSSChain in _mainGNSSChains.Where(chain => chain.ChainKind == GNSSChainKind.MultiStation).ToList())
        {
          foreach (IGNSSChain mainGNSSChain in parametersDocumentContext.QueryCache.GNSSTrackToGNSSChains[multiStationGNSSChain.Track])
          {
#if OTHER_DOMAIN_VERSION
            if (mainGNSSChain == null || mainGNSSChain.GNSSChainProcessingLevel != GNSSChainProcessingLevel.MainChain)
#else
            if (mainGNSSChain == null)
#endif
            {
              continue;
            }

#if OTHER_DOMAIN_VERSION
            if (mainGNSSChain.Positions.Any(position => position.Flags.HasFlag(DataFlags.Modified)))
            {
              _mainGNSSChains.Add(mainGNSSChain);
            }
#endif
          }

          _mainGNSSChains.Remove(multiStationGNSSChain);
        }

        // All chains go into one history entry, so a single undo reverts every extraction.
        parametersDocumentContext.Perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(_mainGNSSChains.Select(chain => new ExtractBaselinesFromGNSSChainOperation(chain))));
        return;
      }

      var gnssChainPositionsParameters = obj as GNSSChainPositionsParameters;
      if (gnssChainPositionsParameters == null) 
        return;

      IDocumentContext documentContext = gnssChainPositionsParameters.DocumentContext;
      if (documentContext == null)
        return;

      if (documentContext.Perspective.IsDisposed)
        return;

      if (gnssChainPositionsParameters.GNSSChain == null)
      {
        return;
      }

      // Nothing is done unless measurement results or timestamps are supplied. If only timestamps
      // are given, the results are rebuilt per chain below.
      if (gnssChainPositionsParameters.GNSSProcessingMeasurementResults == null || gnssChainPositionsParameters.GNSSProcessingMeasurementResults.Count == 0)
      {
        if (gnssChainPositionsParameters.Timestamps == null || gnssChainPositionsParameters.Timestamps.Count == 0)
          return;
      }

      IGNSSChain gnssChain = gnssChainPositionsParameters.GNSSChain.GetObject(documentContext.Perspective.Resolver);
      if (gnssChain == null || gnssChain.Track == null)
      {
        return;
      }

      List<ExtractBaselinesFromGNSSChainOperation> extractBaselinesFromGNSSaChainOperationList = new List<ExtractBaselinesFromGNSSChainOperation>();

      if (gnssChain.ChainKind == GNSSChainKind.MultiStation)
      {

        foreach (IGNSSChain mainGNSSChain in documentContext.QueryCache.GNSSTrackToGNSSChains[gnssChain.Track])
        {
#if OTHER_DOMAIN_VERSION
          if (mainGNSSChain == null || mainGNSSChain.GNSSChainProcessingLevel != GNSSChainProcessingLevel.MainChain)
#else
          if (mainGNSSChain == null)
#endif
          {
            continue;
          }

          // When no results were passed in, they are refreshed for each main chain. Because the
          // parameters are passed by ref, the refresh may replace them for later iterations.
          List<IGNSSProcessingMeasurementResult> mainGNSSProcessingMeasurementResults = gnssChainPositionsParameters.GNSSProcessingMeasurementResults?.ToList() ??
                                                                                        RefreshGNSSProcessingMeasurementResults(mainGNSSChain, ref gnssChainPositionsParameters);

          // Chains that have no results are skipped, so an empty list reaches History.Do when
          // nothing matched.
          if (mainGNSSProcessingMeasurementResults.Count > 0)
          {
            extractBaselinesFromGNSSaChainOperationList.Add(new ExtractBaselinesFromGNSSChainOperation(mainGNSSChain, mainGNSSProcessingMeasurementResults));
          }
        }

      }
      else
      {
        List<IGNSSProcessingMeasurementResult> gnssProcessingMeasurementResults = gnssChainPositionsParameters.GNSSProcessingMeasurementResults?.ToList() ??
                                                                                  RefreshGNSSProcessingMeasurementResults(gnssChain, ref gnssChainPositionsParameters);

        if (gnssProcessingMeasurementResults.Count > 0)
        {
          extractBaselinesFromGNSSaChainOperationList.Add(new ExtractBaselinesFromGNSSChainOperation(gnssChain, gnssProcessingMeasurementResults));
        }
      }

      documentContext.Perspective.Catalog.History.Do(Operation.Factory.NewSingleOrCompositeOperation(extractBaselinesFromGNSSaChainOperationList));
    }
    #endregion
  }
}
