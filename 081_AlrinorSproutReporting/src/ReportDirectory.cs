/*
 * Keeps a process-wide catalogue of report templates and turns them into HTML-like output written
 * to a caller's stream, using RazorEngine. Initialize configures the template service and XML
 * schema validation, then starts a background task. That task finds precompiled template types in
 * the reporting assembly, reads and validates report metadata files from four search directories,
 * and registers the precompiled templates. GenerateReport looks up a description, checks its
 * required parameters, compiles the template on first use, runs it and writes the result. If any
 * step in that fails, it writes an error page to the same stream instead of throwing.
 * RediscoverReports clears the caches and both lookup tables and repeats discovery.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Reporting.Properties;
using Alrinor.Sprout.Utility;
using NLog;
using RazorEngine.Compilation;
using RazorEngine.Compilation.ReferenceResolver;
using RazorEngine.Configuration;
using RazorEngine.Templating;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Threading.Tasks;
using RazorEngine;
using C = Alrinor.Sprout.Reporting.ReportingConfiguration;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Manager/directory of all reporting templates.
    /// </summary>
    public sealed class ReportDirectory
    {
        #region Static Accessor
        /// <summary>
        /// Returns the report manager singleton.
        /// </summary>
        public static ReportDirectory Instance { get { return InstanceField.Value; } }
        #endregion Static Accessor

        #region Public Accessor
        /// <summary>
        /// Strongly typed collection of the discovered report descriptions.
        /// </summary>
        /// <value>All reports.</value>
        public IEnumerable<ReportDescription> Reports
        {
            // Returns the dictionary's live Values view, so it reflects later discovery or
            // rediscovery rather than a snapshot.
            get
            {
                return reports.Values;
            }
        }

        /// <summary>
        /// Strongly typed collection of the discovered report descriptions, organized by category.
        /// </summary>
        /// <value>All reports by category.</value>
        public IDictionary<string, List<ReportDescription>> ReportsByCategory
        {
            get
            {
                // Hands out the internal dictionary itself, so callers see category lists that
                // discovery may later change. Keys compare case-insensitively: "TPS" and "tps"
                // reach the same list.
                return reportsByCategory;
            }
        }
        #endregion Public Accessor

        #region Static Fields
        /// <summary>
        /// Lazy with its default mode builds the instance once on first access to Instance;
        /// Initialize must still be called separately before use.
        /// </summary>
        private static readonly Lazy<ReportDirectory> InstanceField;
        private static readonly Logger Logger;
        #endregion

        #region Fields
        /// <summary>
        /// Keyed by report name with the default case-sensitive comparer, unlike reportsByCategory;
        /// holds at most one description per name, the highest priority found.
        /// </summary>
        private readonly Dictionary<string, ReportDescription> reports;
        private readonly Dictionary<string, List<ReportDescription>> reportsByCategory;
        private readonly List<string> searchDirectories;
        /// <summary>
        /// Shared with templateServiceConfiguration; RegisterPrecompiledTemplate stores precompiled
        /// templates in it and ClearCache invalidates it.
        /// </summary>
        private ReportCachingProvider cachingProvider;
        /// <summary>
        /// Set by SchemaValidation while ReadAndValidate deserializes; it holds the first schema
        /// error of the current file only.
        /// </summary>
        private Exception firstValidationException;
        /// <summary>
        /// Filled by DoWork on the background task; stays null until then, so
        /// RegisterPreCompiledTemplates needs DoWork to have run first.
        /// </summary>
        private List<Type> precompiledReports;
        /// <summary>
        /// Last write time (UTC) of the reporting assembly file; a template file newer than this is
        /// compiled from disk instead of using its precompiled type.
        /// </summary>
        private DateTime reportAssemblyBuildTime;
        private XmlSerializer serializer;
        private ReportTemplateManager templateManager;
        private IRazorEngineService templateService;
        private TemplateServiceConfiguration templateServiceConfiguration;
        private XmlReaderSettings xmlReaderSettings;
        #endregion Fields

        #region Constructors
        private ReportDirectory()
        {
            this.reports = new Dictionary<string, ReportDescription>();
            // Category keys ignore case so that metadata spelling differences still group reports
            // together.
            this.reportsByCategory =
                new Dictionary<string, List<ReportDescription>>(StringComparer.InvariantCultureIgnoreCase);
            this.searchDirectories = new List<string>();
        }
        #endregion Constructors

        #region Static Constructors
        static ReportDirectory()
        {
            InstanceField = new Lazy<ReportDirectory>(() => new ReportDirectory());
            Logger = LogManager.GetCurrentClassLogger();
        }
        #endregion Static Constructors

        #region Public Methods
        /// <summary>
        /// Determines whether or not all report parameters exist in the given dictionary.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A value indicating whether the given report can be generated.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// reportName;reportName is null or empty.
        /// </exception>
        public bool CanGenerateReport(string reportName, IDictionary<string, object> parameters = null)
        {
            // Argument checks here throw, whereas an unknown name just returns false below.
            if (string.IsNullOrEmpty(reportName))
                throw new ArgumentNullException("reportName");

            ReportDescription reportDescription;
            if (this.TryGetReportDescription(reportName, out reportDescription))
            {
                return this.CanGenerateReport(reportDescription, parameters);
            }

            return false;
        }

        /// <summary>
        /// Determines whether or not all report parameters exist in the given dictionary.
        /// </summary>
        /// <param name="reportDescription">The report description.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A value indicating whether the given report can be generated.</returns>
        /// <exception cref="System.ArgumentNullException">reportDescription;reportDescription is null.</exception>
        public bool CanGenerateReport(
            ReportDescription reportDescription,
            IDictionary<string, object> parameters = null)
        {
            if (reportDescription == null)
                throw new ArgumentNullException("reportDescription");

            // Only parameters marked Required matter; optional ones never block generation.
            var requiredParameters = reportDescription
                .Parameters
                .Where(p => p.Required)
                .ToList();

            // With no required parameters the report can run even when parameters is null.
            if (requiredParameters.Count == 0)
                return true;

            // Only key presence is checked, so a required key mapped to null still passes.
            // Example: required Job and Unit with parameters {Job} gives false.
            return parameters != null &&
                   requiredParameters.All(p => parameters.Keys.Contains(p.Name));
        }

        /// <summary>
        /// Determines whether or not all report parameters exist in the given dictionary for the specified
        /// report category.
        /// </summary>
        /// <param name="reportCategory">The report category.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// A value indicating whether the specified report category can be generated.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// reportCategory;reportCategory is null or empty.
        /// </exception>
        public bool CanGenerateReportByCategory(string reportCategory, IDictionary<string, object> parameters = null)
        {
            if (string.IsNullOrEmpty(reportCategory))
                throw new ArgumentNullException("reportCategory");

            List<ReportDescription> descriptions;
            // True if at least one report in the category has its parameters satisfied; a category
            // whose list has become empty gives false.
            return this.ReportsByCategory.TryGetValue(reportCategory, out descriptions) &&
                   descriptions.Any(reportDescription => this.CanGenerateReport(reportDescription, parameters));
        }

        /// <summary>
        /// Clears the cached templates.
        /// </summary>
        public void ClearCache()
        {
            // Dropping the precompiled names as well as the cache makes later lookups go back to
            // the template manager's normal resolution.
            this.templateManager.ClearPrecompiledNames();
            this.cachingProvider.InvalidateAll();
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        /// <param name="reportDescription">The report description.</param>
        /// <param name="dataContext">The data context.</param>
        /// <param name="output">The output.</param>
        /// <param name="parameters">The parameters.</param>
        /// <exception cref="System.ArgumentNullException">
        /// reportDescription;reportDescription is null.
        /// </exception>
        public void GenerateReport(
            ReportDescription reportDescription,
            DataContext dataContext,
            Stream output,
            IDictionary<string, object> parameters = null)
        {
            // These checks and the parameter check run before the try block, so they throw to the
            // caller instead of producing an error document.
            if (reportDescription == null)
                throw new ArgumentNullException("reportDescription");

            if (dataContext == null)
                throw new ArgumentNullException("dataContext");

            if (output == null)
                throw new ArgumentNullException("output");

            if (!this.CanGenerateReport(reportDescription, parameters))
                throw new ArgumentException(Resources.MissingParameters, "parameters");

            // The model bundles the data context, description and parameters for the template; the
            // template name alone is the cache key.
            ReportTemplateModel model = new ReportTemplateModel(dataContext, reportDescription, parameters);
            string result = string.Empty;
            try
            {
                NameOnlyTemplateKey key = new NameOnlyTemplateKey(reportDescription.Name, ResolveType.Global, null);
                // Compiling only on a cache miss means the first request for a report pays the
                // compile cost, and the timing log records it.
                if (!this.templateService.IsTemplateCached(key, typeof(ReportTemplateModel)))
                {
                    // Log the time it takes to compile the template
                    Diagnostics.ExecuteAndLogTime(
                        () => this.templateService.Compile(key, typeof(ReportTemplateModel)),
                        Resources.ReportTemplateCompileTiming,
                        Logger,
                        LogLevel.Info);
                }

                // Log the time it takes to run the generation
                Diagnostics.ExecuteAndLogTime<string>(
                    () => result = RazorEngineServiceExtensions.Run(this.templateService, key, typeof(ReportTemplateModel), model),
                    Resources.ReportGenerationTiming,
                    Logger,
                    LogLevel.Info);

                // The StreamWriter leaves the output stream open, so further reports can be written to it.
                using (var writer = new StreamWriter(output, new UTF8Encoding(false), 1024, true))
                    writer.Write(result);
            }
            catch (Exception exception)
            {
                // Any failure while compiling, running or writing becomes an HTML error page on
                // the same stream. If some output was already written, the page follows it.
                this.WriteErrorDocument(
                    output,
                    Resources.ReportDirectory_Error_evaluating_template,
                    exception);
            }
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        /// <param name="reportCategory">The report category.</param>
        /// <param name="context">The model.</param>
        /// <param name="output">The output stream.</param>
        /// <param name="parameters">The parameters.</param>
        public void GenerateReport(
            string reportCategory,
            DataContext context,
            Stream output,
            IDictionary<string, object> parameters = null)
        {
            if (string.IsNullOrEmpty(reportCategory))
                throw new ArgumentNullException("reportCategory");

            List<ReportDescription> descriptions;
            // An unknown category throws. A known but empty category writes nothing.
            if (!this.ReportsByCategory.TryGetValue(reportCategory, out descriptions))
                throw new ArgumentException(Resources.ReportDirectory_Error_no_report_for_given_category, "reportCategory");

            this.GenerateReport(descriptions, context, output, parameters);
        }

        /// <summary>
        /// Generates the reports.
        /// </summary>
        /// <param name="reportDescriptions">The report descriptions.</param>
        /// <param name="context">The report model.</param>
        /// <param name="output">The output stream.</param>
        /// <param name="parameters">The report parameters.</param>
        /// <exception cref="System.ArgumentNullException">reportDescriptions;reportDescriptions is null.</exception>
        public void GenerateReport(
            IEnumerable<ReportDescription> reportDescriptions,
            DataContext context,
            Stream output,
            IDictionary<string, object> parameters = null)
        {
            if (reportDescriptions == null)
                throw new ArgumentNullException("reportDescriptions");

            // Reports missing required parameters are skipped silently. The rest run highest
            // Priority first, and each writes into the same stream one after another.
            // OrderByDescending is stable, so equal priorities keep the Order sorting applied at
            // discovery. Example: priorities 5, 9, 5 run as 9, then the two 5s in list order.
            foreach (var reportDescription in reportDescriptions
                .Where(r => this.CanGenerateReport(r, parameters))
                .OrderByDescending(r => r.Priority))
            {
                this.GenerateReport(reportDescription, context, output, parameters);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Order sets precedence in discovery: user data, then shared data, then the code
            // base's reports folder, then the code base itself. Each call appends all four entries
            // again.
            this.searchDirectories.Add(Path.Combine(C.UserDataPath, C.ReportsDirectory));
            this.searchDirectories.Add(Path.Combine(C.SharedDataPath, C.ReportsDirectory));
            this.searchDirectories.Add(Path.Combine(C.CodeBase, C.ReportsDirectory));
            this.searchDirectories.Add(C.CodeBase);

            // The template manager gets the search directories and a callback that maps a report
            // name to its discovered template location.
            this.templateManager = new ReportTemplateManager(this.searchDirectories, this.TryGetReportPath);

            // template caching
            this.cachingProvider = new ReportCachingProvider();

            // templating service configuration (Razor engine)
            this.templateServiceConfiguration = new TemplateServiceConfiguration
            {
                BaseTemplateType = typeof(ReportTemplateBase<>),
                ReferenceResolver = new ReferenceResolver(),
                TemplateManager = this.templateManager,
                Language = Language.CSharp,
                DisableTempFileLocking = true,
                CachingProvider = this.cachingProvider
            };
            // The service created here is what GenerateReport, CompileReport and
            // RegisterPrecompiledTemplate all use.
            this.templateService = RazorEngineService.Create(this.templateServiceConfiguration);

            // The serializer must be ready before the background task starts, because discovery
            // reads metadata through ReadAndValidate.
            this.InitializeSerializer();

            // Discovery runs asynchronously, so Initialize returns while Reports may still be
            // empty and precompiled templates not yet registered.
            Task.Factory.StartNew(this.DoWork).ContinueWithErrorLogging();
        }

        /// <summary>
        /// Uninitializes this instance.
        /// </summary>
        public void Uninitialize()
        {
            // After this, generation and cache clearing use disposed objects; Initialize would
            // have to create new ones.
            this.cachingProvider.Dispose();
            this.templateService.Dispose();
        }

        /// <summary>
        /// Rediscovers reports.
        /// </summary>
        public void RediscoverReports()
        {
            // Requires Initialize to have run, since ClearCache uses the template manager and
            // caching provider it creates.
            this.ClearCache();
            this.reports.Clear();
            this.reportsByCategory.Clear();

            this.DiscoverReports();
            // Precompiled types are re-registered from the list DoWork built; the assembly is not
            // scanned again.
            this.RegisterPreCompiledTemplates();
        }

        /// <summary>
        /// Tries to get the report descriptor by the given name.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="reportDescription">The report description.</param>
        /// <returns>True if the report descriptor was found.</returns>
        /// <exception cref="System.ArgumentNullException">reportName;reportName is null or empty.</exception>
        public bool TryGetReportDescription(string reportName, out ReportDescription reportDescription)
        {
            if (string.IsNullOrEmpty(reportName))
                throw new ArgumentNullException("reportName");

            return this.reports.TryGetValue(reportName, out reportDescription);
        }

        /// <summary>
        /// Tries to get the report descriptors for the given category.
        /// </summary>
        /// <param name="reportCategory">The report category.</param>
        /// <param name="reportDescriptions">The report descriptions.</param>
        /// <returns>True if a report category for the given key was found.</returns>
        /// <exception cref="System.ArgumentNullException">reportCategory;reportCategory is null.</exception>
        public bool TryGetReportDescriptions(string reportCategory, out List<ReportDescription> reportDescriptions)
        {
            if (string.IsNullOrEmpty(reportCategory))
                throw new ArgumentNullException("reportCategory");

            // A category can exist with an empty list after its only report was replaced by a
            // higher-priority one in another category; that case returns false.
            if (!this.reportsByCategory.TryGetValue(reportCategory, out reportDescriptions))
                return false;

            return reportDescriptions.Count > 0;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Compiles the named template unconditionally, with the same key shape and timing log as
        /// GenerateReport uses.
        /// </summary>
        internal void CompileReport(string name)
        {
            var key = new NameOnlyTemplateKey(name, ResolveType.Global, null);
            Diagnostics.ExecuteAndLogTime(
                () => this.templateService.Compile(key, typeof(ReportTemplateModel)),
                Resources.ReportTemplateCompileTiming,
                Logger,
                LogLevel.Info);
        }

        private static void EnsureAssemblyLoaded(Type t)
        {
            // The typeof argument makes the runtime load the type's assembly; the Location value
            // itself is not used.
            var location = t.Assembly.Location;
        }

        private static void LoadAssemblies()
        {
            // Runs at the end of DoWork, so these assemblies are loaded before templates that
            // reference them are compiled.
            EnsureAssemblyLoaded(typeof(Geometry.AxisAlignedBox));
            EnsureAssemblyLoaded(typeof(Dom.Tps.TPSTarget));
        }

        private static string FindTemplateFile(string folder, string name)
        {
            var path = Path.Combine(folder, name);
            // The name-plus-extension file is preferred. Example: name "Summary" tries
            // folder/Summary plus the report extension, then folder/Summary. A name already ending
            // in the extension (any case) makes both candidates the same path.
            var pathWithExtension = name.EndsWith(ReportingConfiguration.ReportExtension, StringComparison.OrdinalIgnoreCase)
                ? path
                : path + ReportingConfiguration.ReportExtension;

            if (File.Exists(pathWithExtension))
                return pathWithExtension;

            // Null tells the caller to try the next search directory.
            return File.Exists(path) ? path : null;
        }

        private void DiscoverReports(string searchPath)
        {
            // Missing directories are skipped, so the search list can include folders that do not
            // exist.
            if (!Directory.Exists(searchPath))
                return;

            // iterate over all report files in the directory
            foreach (var reportFileName in Directory.EnumerateFiles(searchPath, ReportingConfiguration.PackageExtension, SearchOption.TopDirectoryOnly))
            {
                // The metadata file sits beside each package file, with the report extension in
                // place of the package one. Packages without it are skipped.
                var fileName = Path.ChangeExtension(reportFileName, ReportingConfiguration.ReportExtension);
                if (!File.Exists(fileName))
                    continue;

                try
                {
                    var reportMetadata = this.ReadAndValidate(fileName);
                    // The description keeps the package path, while its metadata comes from the
                    // validated file.
                    ReportDescription reportDescription = new ReportDescription(reportFileName, reportMetadata);
                    ReportDescription old;
                    var found = this.reports.TryGetValue(reportDescription.Name, out old);

                    if (found)
                    {
                        // Ties keep the earlier find, so with equal priorities the first search
                        // directory wins. Example: a user-data copy at priority 1 stays over a
                        // shared copy at priority 1, but a shared copy at priority 2 replaces it.
                        if (old.Priority >= reportDescription.Priority)
                        {
                            Logger.Warn(
                                "A report with the same name and an equal or higher priority was already discovered; \"{0}\" is ignored.",
                                fileName);
                            continue;
                        }

                        // Remove old template
                        this.ReportsByCategory[old.Category].Remove(old);
                        this.reports.Remove(reportDescription.Name);
                    }

                    this.reports.Add(reportDescription.Name, reportDescription);
                    // The factory supplies an empty list the first time a category appears.
                    this.ReportsByCategory
                        .GetOrAdd(reportDescription.Category, a => new List<ReportDescription>())
                        .Add(reportDescription);
                }
                catch (Exception exception)
                {
                    // One bad file is logged and skipped, and discovery continues with the rest.
                    Logger.Error(exception, Resources.ErrorReadingReport, fileName);
                }
            }
        }

        private void DiscoverReports()
        {
            foreach (var path in this.searchDirectories)
                this.DiscoverReports(path);

            // The count logged is after duplicates were resolved, so it can be lower than the
            // number of files read.
            Logger.Info(
                Resources.ReportsDiscovered,
                this.reports.Count,
                Diagnostics.ToString(this.searchDirectories));

            foreach (var reportCategory in this.ReportsByCategory)
            {
                // Sorting by Order gives the base sequence within each category that the priority
                // ordering in GenerateReport preserves for ties.
                reportCategory.Value.Sort(rd => rd.Order);
            }
        }

        private void InitializeSerializer()
        {
            XmlSchema schema = null;
            // The schema is an embedded resource of the reporting assembly; read errors in it are
            // ignored by the empty handler.
            Stream stream = typeof(ReportMetadata).Assembly.GetManifestResourceStream("Alrinor.Sprout.Reporting.report.xsd");
            try
            {
                if (stream != null)
                    schema = XmlSchema.Read(stream, (s, a) => { });
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }

            // Without the resource there is no schema to validate against, so initialization stops
            // here.
            if (schema == null)
                throw new InvalidOperationException("Expected XML schema set to be non-null.");

            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(schema);
            this.xmlReaderSettings = new XmlReaderSettings
            {
                Schemas = schemaSet,
                ValidationType = ValidationType.Schema,
                ValidationFlags =
                    XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints
            };
            // Because a handler is attached, validation errors are reported to SchemaValidation
            // instead of being thrown by the reader mid-parse.
            this.xmlReaderSettings.ValidationEventHandler += this.SchemaValidation;
            this.serializer = new XmlSerializer(typeof(ReportMetadata));
        }

        private ReportMetadata ReadAndValidate(string inputFileName)
        {
            ReportMetadata reportMetadata;
            // Reset per file so an error from a previous file is not rethrown. The shared field
            // means calls must not overlap.
            this.firstValidationException = null;
            using (var input = File.OpenRead(inputFileName))
            using (var xmlReader = XmlReader.Create(input, this.xmlReaderSettings))
            {
                // Deserialization completes even when the document breaks the schema; validation
                // is judged afterwards.
                reportMetadata = (ReportMetadata)this.serializer.Deserialize(xmlReader);
            }
            // Only the first schema error is thrown, and DiscoverReports logs and skips the file.
            if (this.firstValidationException != null)
                throw this.firstValidationException;
            return reportMetadata;
        }

        private void RegisterPrecompiledTemplate(string name, Type type)
        {
            // Uses the first search directory that holds a matching template file, following the
            // same precedence as discovery.
            string path = this.searchDirectories
                .Select(folder => FindTemplateFile(folder, name))
                .FirstOrDefault(p => p != null);

            if (path != null)
            {
                var lastWriteTimeUtc = File.GetLastWriteTimeUtc(path);
                // A template edited after the assembly was built is left to compile from disk.
                // Example: assembly written at 10:00 and template at 10:05 means the precompiled
                // type is not registered.
                if (lastWriteTimeUtc > this.reportAssemblyBuildTime)
                {
                    Logger.Info("{0} (report template was modified after the build)", name);
                    return;
                }
            }
            // With no template file found at all, the precompiled type is still registered.
            this.templateManager.RegisterPrecompiledName(name);
            ITemplateKey key = this.templateService.GetKey(name, ResolveType.Global);
            // The precompiled template is stored under the same key the service would resolve for
            // the name, so cache lookups find it without compiling.
            PreCompiledReportTemplate template = new PreCompiledReportTemplate(type, key);

            var cachingProvide = this.templateServiceConfiguration.CachingProvider;
            cachingProvide.CacheTemplate(template, key);
        }

        private void RegisterPreCompiledTemplates()
        {
            Logger.Info("Attempting to register the following precompiled templates:");
            // The general category name maps to Report.General; every other precompiled type is
            // registered under its own class name.
            this.RegisterPrecompiledTemplate(ReportingConfiguration.ReportGeneralCategory, typeof(Report.General));
            foreach (Type type in this.precompiledReports)
                this.RegisterPrecompiledTemplate(type.Name, type);
        }

        private void WriteErrorDocument(Stream targetStream, string message, Exception exception)
        {
            string messageRendered;
            string exceptionRendered;
            string time;
            // The stream is left open, matching GenerateReport, so writing can continue after the
            // error page.
            using (var writer = new StreamWriter(targetStream, new UTF8Encoding(false), 1024, true))
            {
                // Each text goes through the configuration's encoded-string factory before being
                // placed in the markup, including the full exception text.
                messageRendered =
                    this.templateServiceConfiguration.EncodedStringFactory.CreateEncodedString(message).ToEncodedString();
                exceptionRendered =
                    this.templateServiceConfiguration.EncodedStringFactory.CreateEncodedString(exception.ToString())
                        .ToEncodedString();
                time = this.templateServiceConfiguration.EncodedStringFactory
                    .CreateEncodedString(Resources.ReportDirectory_Error_generating_report).ToEncodedString();
                // Placeholders: the first heading is the generic error resource, then the caller's
                // message, then the exception.
                writer
                    .Write(
                        @" <html>
    <head>
        <meta name=""viewport"" content=""width=device-width"" />
        <title>RAZOR ERROR</title>
    </head>
    <body>
        <h1>Razor Error</h1>
        <h2>{0}</h2>
        <h2>{1}</h2>
            <h2>{2}</h2>
    </body>
</html>",
                        time,
                        messageRendered,
                        exceptionRendered);
            }
        }

        #region Callbacks
        /// <summary>
        /// Callback for the template manager: names not in the reports dictionary give null, and
        /// discovered ones give their template location.
        /// </summary>
        private string TryGetReportPath(string name)
        {
            ReportDescription reportDescription;
            if (!this.reports.TryGetValue(name, out reportDescription))
                return null;
            return reportDescription.TemplateLocation;
        }

        private void DoWork()
        {
            // The build time and the type list must be set before RegisterPreCompiledTemplates,
            // which reads both.
            var reportAssembly = typeof(ReportingConfiguration).Assembly;
            this.reportAssemblyBuildTime = File.GetLastWriteTimeUtc(reportAssembly.Location);

            // Discover all the precompiled templates
            this.precompiledReports =
                reportAssembly
                    .GetTypes()
                    .Where(type => type.IsSubclassOf(typeof(ReportTemplateBase<ReportTemplateModel>)) && !type.IsAbstract)
                    .ToList();

            // Discover all the reports scripts and html layout files
            this.DiscoverReports();

            // Register the pre-compiled templates
            this.RegisterPreCompiledTemplates();

            // load various reporting libraries
            LoadAssemblies();
        }

        private void SchemaValidation(object s, ValidationEventArgs a)
        {
            // Warnings never fail a file; only errors are recorded.
            if (a.Severity == XmlSeverityType.Warning)
                return;
            // Later errors in the same document are ignored, so ReadAndValidate throws the first
            // one.
            if (this.firstValidationException == null)
                this.firstValidationException = a.Exception;
        }
        #endregion Callbacks
        #endregion Private Methods

        #region ReferenceResolver
        /// <summary>
        /// Supplies the assembly references used when Razor compiles a template.
        /// </summary>
        private sealed class ReferenceResolver : IReferenceResolver
        {
            /// <summary>
            /// Yields everything the default resolver returns first, then the extra assembly.
            /// </summary>
            public IEnumerable<CompilerReference> GetReferences(TypeContext context, IEnumerable<CompilerReference> includeAssemblies = null)
            {
                foreach (var compilerReference in ((IReferenceResolver)this.defaultResolver).GetReferences(context, includeAssemblies))
                    yield return compilerReference;

                // Adds the TPS geomatics assembly (Alrinor.Sprout.Geomatics.Tps, which the templates'
                // TPS sections use) on top of those already loaded, so templates can use its types.
                yield return CompilerReference.From(System.Reflection.Assembly.Load("Alrinor.Sprout.Geomatics.Tps"));
            }

            public ReferenceResolver()
            {
                this.defaultResolver = new UseCurrentAssembliesReferenceResolver();
            }

            #region Fields
            /// <summary>
            /// Kept as object and cast to IReferenceResolver at the point of use in GetReferences.
            /// </summary>
            private readonly object defaultResolver;
            #endregion Fields
        }
        #endregion ReferenceResolver
    }
}
