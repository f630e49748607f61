#pragma warning disable 1591

namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Utility;
    using RazorEngine;
    using RazorEngine.Compilation.ReferenceResolver;
    using RazorEngine.Configuration;
    using RazorEngine.Templating;
    using Alrinor.Sprout.Data.Template;

    /// <summary>
    ///     Definition of the export to the Ascii output format for Alrinor Elmenex AiPro flight data.
    /// </summary>
    [SproutDataExport("ElmenexAiProFlightDataExport", 1)]
    [Export(typeof(IGNSSChainExport))]
    public sealed class ElmenexAiProFlightDataExport : IDataExport, IGNSSChainExport
    {
        /// <summary>Gets the file extensions whose existence is mandatory for the ExportFlightData to work successfully.</summary>
        /// <value>The dependent file extensions.</value>
        public string[] DependentFileExtensions
        {
            get
            {
                return new string[] { };
            }
        }

        /// <summary>Gets the display name.</summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get
            {
                return Properties.Resources.ExportElmenexAiProFlight_DisplayName;
            }
        }

        /// <summary>Gets a value indicating whether the plugin has a fixed right to left order of the parameters.
        ///     That are the path for saving and the name of the file. </summary>
        /// <value>True if this instance is fix filename, false if not.</value>
        public bool IsFixFilename
        {
            get
            {
                return true;
            }
        }

        /// <summary>Gets the string representation of the plug-in.</summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return "ElmenexAiProFlightDataExport";
            }
        }

        /// <summary>Gets the order index for sort the plug-ins.</summary>
        /// <value>The order index.</value>
        public int OrderIndex
        {
            get
            {
                return 40;
            }
        }

        /// <summary>Gets the pre defined filename.</summary>
        /// <value>The pre defined filename.</value>
        public string PredefinedFilename
        {
            get
            {
                return null;
            }
        }

        /// <summary>Gets the types of the supported files.</summary>
        /// <value>The types of the supported files.</value>
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new SupportedFileType[1] { new SupportedFileType(Properties.Resources.SupportedFileTypeExportElmenexAiProFlight, ".txt") };
            }
        }

        /// <summary>Gets a value indicating whether this plugin supports multithreading.</summary>
        /// <value>true if this instance supports multithreading; otherwise, false.</value>
        /// <remarks>
        ///     A plugin (python, .NET, C++, C) supports multithreading if 
        ///     - all of its non-static members are exclusively using instances/variables/objects defined within the function itself and 
        ///     - all of its static members as well as the members it calls are exclusively using instances/variables/objects defined within the function or passed over as parameter.
        /// </remarks>
        public bool SupportsMultithreading
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Overwriting is checked against any *.txt file, because with several chains the output
        /// file names depend on the project name and count.
        /// </summary>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor => DataExportFileOverwritingDescriptor.CreateComplexWithKnownFilePattern("*.txt");

        /// <summary>Creates a catalog from the given DataContext and exports it.</summary>
        /// <returns>Returns an ExportResult object containing information about the export.</returns>
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // Only the chains that pass the context's current filter are exported.
            return this.ExportGNSSChain(fileName, folder, context, context.GetFiltered(context.QueryCache.GNSSChains));
        }

        public ExportResult ExportGNSSChain(string filename, string path, DataContext context, IEnumerable<IGNSSChain> gnssChains)
        {
            // The chains are materialized once so that the count and the later loop both see the
            // same sequence.
            var chains = gnssChains.ToList();
            int numberOfGnssChains = chains.Count;
            // With no chains, no file is created and no audit entry is written.
            if (numberOfGnssChains == 0)
            {
                return ExportResult.Empty;
            }

            // With exactly one chain the caller's file name is used and ".txt" is added when
            // needed. With several chains this path is only a placeholder for the overall result,
            // because each chain is written to its own numbered file.
            string fileWithExtension = numberOfGnssChains == 1 ? FileUtils.TryAddFileExtension(Path.Combine(path, filename), ".txt") : Path.Combine(path, "trajectory.txt");

            ExportResult exportResult = new ExportResult(new FileInfo(fileWithExtension))
            { DataFormat = "Elmenex" };

            string template = string.Empty;
            using (var resourceStream = typeof(ElmenexAiProFlightDataExport).Assembly.GetManifestResourceStream("Alrinor.Sprout.Data.Ascii.Export.ElmenexAiProFlightDataExportTemplate.cshtml"))
            {
                if (resourceStream != null)
                {
                    using (StreamReader reader = new StreamReader(resourceStream))
                    {
                        template = reader.ReadToEnd();
                    }
                }
            }

            // A missing resource and an empty one both lead to an empty result instead of an
            // error.
            if (string.IsNullOrEmpty(template))
            {
                return ExportResult.Empty;
            }

            var configuration = new TemplateServiceConfiguration
            {
                BaseTemplateType = typeof(TemplateBase<>),
                DisableTempFileLocking = true,
                Language = Language.CSharp,
                ReferenceResolver = new ReferenceResolver()
            };

            using (var service = RazorEngineService.Create(configuration))
            {
                try
                {
                    var model = new TemplateModel(context);
                    // The same key is used for every chain. RunCompile compiles the template on
                    // the first call and reuses the cached compiled template for later chains in
                    // the same service.
                    var key = new NameOnlyTemplateKey("ElmenexAiProFlightDataExport", ResolveType.Global, null);

                    // Falls back to "Elmenex" when there is no project metadata or its name is
                    // null or empty.
                    var baseFileName = string.IsNullOrEmpty(context.ProjectMetadata?.Name) ? "Elmenex" : context.ProjectMetadata?.Name;

                    var chainCounter = 1;
                    foreach (var gnssChain in chains)
                    {
                        ExportResult singleChainResult = null;
                        if (numberOfGnssChains > 1)
                        {
                            // Numbered files start at 1 and use the project name, for example
                            // "Survey1.txt", "Survey2.txt". For more than one chain this replaces
                            // the placeholder path the overall result was created with.
                            fileWithExtension = FileUtils.TryAddFileExtension(Path.Combine(path, baseFileName + chainCounter), ".txt");
                            singleChainResult = new ExportResult(new FileInfo(fileWithExtension))
                            { DataFormat = "Elmenex" };
                        }

                        // Each chain gets its own model that carries it as the "gnssChain"
                        // parameter. The template reads the chain under that name, so the key has
                        // to stay in step with the .cshtml resource.
                        var enrichedModel = model.WithParameters(new Dictionary<string, object>
                        {
                            { "gnssChain", gnssChain }
                        });
                        
                      
                        // Returns a rendered string with no file I/O. An exception from compiling
                        // or running the template ends the whole export and is passed back in the
                        // catch block.
                        string result = service.RunCompile(template, key, null, enrichedModel);

                        using (var writer = new StreamWriter(fileWithExtension))
                        {
                            writer.Write(result);
                            // Set as soon as the first file is opened, so a failure on a later
                            // chain still returns a result that shows earlier files were written.
                            exportResult.HasDataExported = true;

                            if (singleChainResult != null)
                            {
                                singleChainResult.HasDataExported = true;
                                singleChainResult.DataFormat = exportResult.DataFormat;

                                // The list is created lazily, so it stays null when there is a
                                // single chain and no per-file results are collected.
                                if (exportResult.AggregatedExportResults == null)
                                {
                                    exportResult.AggregatedExportResults = new List<ExportResult>();
                                }

                                exportResult.AggregatedExportResults.Add(singleChainResult);
                            }
                        }

                        chainCounter++;
                    }

                    // Runs only after every chain has been written. If an exception is thrown, no
                    // audit entry is made.
                    ExportResult.CreateAuditLogEntry(context, exportResult);
                }
                catch (Exception ex)
                {
                    exportResult.Exception = ex;
                    return exportResult;
                }
            }

            return exportResult;
        }

  
        private sealed class ReferenceResolver : IReferenceResolver
        {
            private readonly object defaultResolver;

            public ReferenceResolver()
            {
                this.defaultResolver = new UseCurrentAssembliesReferenceResolver();
            }

            public IEnumerable<CompilerReference> GetReferences(RazorEngine.Compilation.TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null)
            {

                // Passes on every reference the default resolver finds for the assemblies
                // currently loaded, so the template still compiles against everything it had
                // before.
                foreach (var reference in ((IReferenceResolver)this.defaultResolver).GetReferences(context, includeAssemblies))
                {
                    yield return reference;
                }

                // Adds this assembly after the default references so the compiled template can use
                // the types in it, including TemplateModel and the GNSS chain types it receives.
                yield return CompilerReference.From(Assembly.Load("Alrinor.Sprout.Data.Ascii"));
            }

        }

    }
}
