using System.Reflection;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Catalogues.DisinfectSpec;
using Alrinor.Sprout.Dom.Catalogues.DischargeSpec;
using Alrinor.Sprout.Dom.Catalogues.FlushSpec;
using Alrinor.Sprout.Dom.Catalogues.FrownSpec;
using Alrinor.Sprout.Dom.Catalogues.RinseSpec;
using Alrinor.Sprout.Dom.Catalogues.WashSpec;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility.Reporting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using Telerik.Reporting;
using Telerik.Reporting.XmlSerialization;
using System.Xml;
using System.Xml.XPath;
using Alrinor.Sprout.Branding;

namespace Alrinor.Sprout.Reporting.Model
{
    /// <summary>
    ///   Holds one specific report definition and settings.
    /// </summary>
    /// <remarks>
    ///   This is implemented as a concrete class instead of an
    ///   interface to allow Caliburn.Micro to have a placeholder
    ///   for CM will override the ViewModels with custom classes.
    /// </remarks>
    public sealed partial class ReportModel : IReportModel
    {
        #region Catalogues (Extended)

        /// <summary>
        ///   Represents a factory method to retrieve catalogue instances.
        /// </summary>
        /// <param name="unit"> An <see cref="ICatalogOperationUnit"/> instance.</param>
        /// <param name="type">The type of the entity that the catalogue returns.</param>
        /// <returns>
        ///   <see cref="IProjectCatalog{TEntity}" />
        /// </returns>
        public static object CatalogFactoryMethod(ICatalogOperationUnit unit, Type type)
        {
            if (type == typeof(IDisinfectStepRecord))
            {
                return unit.GetDisinfectCatalog;
            }
            if (type == typeof(IDischargeStepRecord))
            {
                return unit.GetDischargeCatalog;
            }
            if (type == typeof(IFlushStepRecord))
            {
                return unit.GetFlushCatalog; 
            }
            if (type == typeof(IRinseStepRecord))
            {
                return unit.GetRinseCatalog;
            }
            if (type == typeof(IWashStepRecord))
            {
                return unit.GetWashCatalog;
            }
            if (type == typeof(IRunControlRecord))
            {
                return unit.RunControlCatalog;
            }
            if (type == typeof(IRunResultRecord))
            {
                return unit.RunResultCatalog;
            }
            if (type == typeof(ISoftwareVersionsRecord))
            {
                return unit.SoftwareVersionCatalog;
            }
            // Any type not listed yields null rather than throwing, so callers must check the
            // result.
            return null;
        }

        /// <summary>
        ///   Represents a factory method to retrieve catalogue instances.
        /// </summary>
        /// <param name="userFunctionsContextProviderHandler">A <see cref="UserFunctionsContextProviderHandler"/> to call to retrieve a <see cref="IUserFunctionsOperationContext"/> instance.</param>
        /// <param name="type">The type of the entity that the catalogue returns.</param>
        /// <returns>
        /// <see cref="IProjectCatalog{TEntity}" />
        /// </returns>
        public static object CatalogFactoryMethod(UserFunctionsContextProviderHandler userFunctionsContextProviderHandler, Type type)
        {
              if (type == typeof(IDisinfectStepRecord))
            {
                // Each branch invokes the handler once, so a new context may be obtained on every
                // call.
                return userFunctionsContextProviderHandler.Invoke().DisinfectCatalog;
            }
            if (type == typeof(IDischargeStepRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().DischargeCatalog;
            }
            if (type == typeof(IFlushStepRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().FlushCatalog;
            }
            if (type == typeof(IRinseStepRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().RinseCatalog;
            }
            if (type == typeof(IWashStepRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().WashCatalog;
            }
            if (type == typeof(IRunControlRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().RunControlCatalog;
            }
            if (type == typeof(IRunResultRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().RunResultCatalog;
            }
            if (type == typeof(ISoftwareVersionsRecord))
            {
                return userFunctionsContextProviderHandler.Invoke().SoftwareVersionCatalog;
            }
            // Any type not listed yields null, the same as the unit-based overload.
            return null;
        }

        /// <summary>
        ///   Represents a factory method to retrieve catalogue instances.
        /// </summary>
        /// <param name="userFunctionsContextProviderHandler">The user functions context provider handler.</param>
        /// <param name="type">The type.</param>
        /// <param name="extendedType">Type of the extended.</param>
        /// <returns>
        ///   <see cref="IProjectCatalog{TEntity}" />
        /// </returns>
        public static object CatalogFactoryMethodExtended(UserFunctionsContextProviderHandler userFunctionsContextProviderHandler, Type type, Type extendedType)
        {
            // Report definition records are served only by the extended catalog. Every other type
            // falls through to the plain factory.
            return type == typeof(IReportDefinitionRecord)
                                   ? userFunctionsContextProviderHandler.Invoke().ReportDefinitionCatalogExtended
                                   : CatalogFactoryMethod(userFunctionsContextProviderHandler, type);
        }
        #endregion

        #region Fixed Static Members
        /// <summary>
        ///   Reads from the localized resources file the strings that need to be replaced
        ///   in the xml document, based on the current UI Language.
        /// </summary>
        /// <param name="reportDefinitionFile">The report definition file.</param>
        /// <returns>
        ///   The localized report definition as a stream.
        /// </returns>
        public static Stream CreateLocalizedStream(string reportDefinitionFile)
        {
            var assembly = Assembly.GetExecutingAssembly();

            Stream xmlStream = null;
            try
            {
                // Returns null when no embedded resource has this exact manifest name.
                xmlStream = assembly.GetManifestResourceStream(reportDefinitionFile);

                var xml = new XPathDocument(xmlStream);

                var outputStream = new MemoryStream();

                LocalizeXmlDocument(xml, outputStream);

                return outputStream;
            }
            finally
            {
                // Only the resource stream is disposed here. The returned MemoryStream belongs to
                // the caller.
                if (xmlStream != null)
                {
                    xmlStream.Dispose();
                }
            }
        }

        /// <summary>
        ///   Creates a report from its xml definition.
        /// </summary>
        public static Report CreateReport(Stream xmlStream)
        {
            var reportSerializer = new ReportXmlSerializer();
            return (Report)reportSerializer.Deserialize(xmlStream);
        }

        /// <summary>
        ///   Creates the report source for a report definition.
        /// </summary>
        public static ReportSource CreateReportSource(
            string reportDefinitionFile,
            UserFunctionsContextProviderHandler userFunctionsContextProviderHandler)
        {
            var localizedStream = CreateLocalizedStream(reportDefinitionFile);
            var newReport = CreateReport(localizedStream);
            var result = newReport;
            // The layout must declare a report parameter named "Project", or the indexer lookup
            // fails. The handler is invoked here to get the current project.
            result.ReportParameters["Project"].Value = userFunctionsContextProviderHandler.Invoke().Project;
            return new InstanceReportSource { ReportDocument = result };
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="project">The project.</param>
        public static IList<TEntity> GetEntity<TEntity>(IProjectReference project)
          where TEntity : class, IEntity
        {
            return ProjectCatalog<TEntity>(project, unit => unit.GetCatalog(CatalogFactoryMethod, typeof(TEntity)).GetAll());
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="project">The project.</param>
        public static IList<TEntity> GetEntity<TEntity>(string project)
          where TEntity : class, IEntity
        {
            // Names are compared case-insensitively via ToLower. With no match, the reference
            // wraps null.
            var reference = CatalogCenter.Current.InventoryReferences.Where(
                        x => x.Name.ToLower() == project.ToLower()).FirstOrDefault();
            return ProjectCatalog<TEntity>(new ProjectReference(() => reference), unit => unit.GetCatalog(CatalogFactoryMethod, typeof(TEntity)).GetAll());
        }

        /// <summary>
        ///   Localizes the XML file based on the current UI culture.
        /// </summary>
        /// <param name="xml">The xml.</param>
        /// <param name="stream">The stream.</param>
        public static void LocalizeXmlDocument(XPathDocument xml, Stream stream)
        {
            var results = new Dictionary<string, string>();

            var factory = new ReportXmlSerializer();
            var report = (Report)factory.Deserialize(xml.CreateNavigator().ReadSubtree());

            foreach (var item in report.Items)
            {
                // Only direct items of the report whose runtime type is exactly TextBox are
                // matched. Subclasses and items nested inside other items are not visited.
                if (item.GetType() == typeof(TextBox))
                {
                    var textbox = (TextBox)item;
                    // Strips the quote markup of a literal expression value, so a text box value
                    // of ="Total" becomes Total before it is used as the format argument.
                    string value = textbox.Value.ToString().Replace(@"=""", @"").Replace(@"""", @"").Replace(@"= """, @""); ;
                    var key = textbox.Name;

                    try
                    {
                        // The localized resource string keyed by the text box name is used as a
                        // format string, with the stripped layout text as {0}. A key with no
                        // resource gives an empty format, so the value becomes "".
                        value = String.Format((Resources.ResourceManager.GetString(key) ?? ""), value);
                    }
                    catch (Exception)
                    {
                        // If formatting throws, for example on a resource containing braces that
                        // are not a valid placeholder, the raw resource string is used
                        // unformatted. This may be null when the key is missing.
                        value = (Resources.ResourceManager.GetString(key));
                    }
                    
                    // Dictionary.Add throws ArgumentException if two matched text boxes share a
                    // name. A null value is stored as "".
                    results.Add(key, value ?? "");
                    if (Resources.ResourceManager.GetString(key) != null)
                    {
                        textbox.Value = results[key];
                    }
                }
            }

            try
            {
                var settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.Encoding = System.Text.Encoding.Unicode;

                var writer = XmlWriter.Create(stream, settings);
                // The declaration is written by hand as a processing instruction, ahead of the
                // serialized report.
                const string pi = "version= \"1.0\" encoding=\"utf-8\"";
                writer.WriteProcessingInstruction("xml", pi);
                factory.Serialize(writer, report);

                // Close flushes the buffered writer into the stream. It must run before the
                // position is reset, or the stream would be incomplete.
                writer.Close();

                // Rewinds so the caller can deserialize the localized layout from the start.
                stream.Position = 0;
            }
            catch (Exception exception)
            {
                // Both serialization and writer failures reach the caller only as
                // UserFunctionsException.
                throw new Alrinor.Sprout.Utility.Reporting.UserFunctionsException(ExceptionMessages.GeneralCatalogException, exception);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Projects the catalog.
        /// </summary>
        /// <param name="project">A project reference.</param>
        /// <param name="handler">The handler.</param>
        /// <returns>The result value from the catalog operation.</returns>
        /// <exception cref="UserFunctionsException">If an Alrinor.Sprout.Persistence.CatalogException exception occurrs.</exception>
        /// <exception cref="UserFunctionsException">If an Exception occurs.</exception>
        public static IList<T> ProjectCatalog<T>(IProjectReference project, UnitHandler<T> handler)
                                                where T : IEntity
        {
            try
            {
                // The project is resolved again by name from the inventory, even when a reference
                // is passed in. Only its Name is used.
                var p =
                    CatalogCenter.Current.InventoryReferences.Where(
                        x => x.Name.ToLower() == project.Name.ToLower()).FirstOrDefault();
                var projectReference = new ProjectReference(() => p);

                return projectReference.Project(CreateProject(CatalogFactoryMethod, handler));
            }
            catch (CatalogException exception)
            {
                throw new UserFunctionsException(ExceptionMessages.GeneralCatalogException, exception);
            }
            catch (Exception exception)
            {
                throw new UserFunctionsException(ExceptionMessages.GeneralCatalogException, exception);
            }
        }

        /// <summary>
        ///   Apriori knowledge of installed CDS structure.
        /// </summary>
        /// <param name="xslFilename">The XSL filename.</param>
        /// <returns>
        ///   The folder that holds the file, or the file itself if no folder holds it.
        /// </returns>
        public static FileInfo SearchFolderPaths(string xslFilename)
        {
            FileInfo fileInfo;

            string[] possibleInstallXmlFolder = {
                                                 @"xmls\",
                                                 @"..\xmls\"
                                                };

            foreach (var currentFolder in possibleInstallXmlFolder)
            {
                // Paths are relative to the current working directory. Installed locations are
                // probed before development locations.
                var full = new FileInfo(currentFolder + xslFilename);

                if (full.Exists)
                {
                    // Returns the folder that holds the file, not the file itself.
                    return new FileInfo(currentFolder);
                }
            }

            string[] possibleDevelopmentXmlFolder = {
                                            @"..\..\..\Alrinor.Sprout.Reporting\CDS5_Data\xmls\",
                                            @"..\..\..\CDS5_Source\Alrinor.Sprout.Reporting\CDS5_Data\xmls\",
                                            @"..\..\src\Alrinor.Sprout.Reporting\CDS5_Data\xmls\"
                                            };

            foreach (var currentFolder in possibleDevelopmentXmlFolder)
            {
                var full = new FileInfo(currentFolder + xslFilename);

                if (full.Exists)
                {
                    return new FileInfo(currentFolder);
                }
            }

            // When no folder holds the file, the bare filename is returned relative to the working
            // directory, whether or not it exists.
            fileInfo = new FileInfo(xslFilename);
            return fileInfo;
        }

        #endregion

        public static Image GetImage(string filename)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The manifest name is built as namespace + ".Images." + filename, so "logo.png"
            // resolves to "<namespace>.Images.logo.png".
            // The stream stays open for the lifetime of the image, as GDI+ requires.
            Stream resourceStream = assembly.GetManifestResourceStream((ExtendedProject.GetCurrentSubAssemblyNamespace() + ".Images.") + filename);
            return Image.FromStream(resourceStream);
        }
    }
}
