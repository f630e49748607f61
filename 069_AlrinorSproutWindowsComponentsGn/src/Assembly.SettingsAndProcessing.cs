/*
 * Opens GNSS settings dialogs and runs GNSS baseline processing for a document context. Four
 * settings handlers each cast the command argument to GnssSettingsParameters and show a 500-wide
 * window whose view model is built from that object's document context. Processing starts at the
 * one-argument ProcessGNSS, which checks a license, reads the document's current GNSS settings and
 * picks the Dual or Single handler by processing mode. Each handler repeats those checks, prepares
 * the settings and calls the three-argument ProcessGNSS. That method builds a baseline operation
 * and either passes it with changed settings to the settings update or runs it through the catalog
 * history, then disposes it.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.ViewModels;
using NLog;
using System;
using System.Linq;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    /// <summary>
    /// Declaration of Gnss components, commands and associated view models.
    /// </summary>
    public abstract partial class Assembly
    {
        private static void OpenGnssAdvancedSettings(object arg)
        {
            // The `as` cast yields null for any other argument type, and the handler then returns
            // without showing a window; the other three settings handlers work the same way.
            GnssSettingsParameters gnssSettings = arg as GnssSettingsParameters;

            if (gnssSettings != null)
            {
                var viewModel = new RibbonBarAdvancedParametersViewModel(gnssSettings.DocumentContext);
                ShowFixedWidthWindow(viewModel, 500);
            }
        }

        private static void OpenGnssAutomaticSettings(object arg)
        {
            GnssSettingsParameters gnssSettings = arg as GnssSettingsParameters;

            if(gnssSettings != null)
            {
                var viewModel = new RibbonBarAutomaticParametersViewModel(gnssSettings.DocumentContext);
                ShowFixedWidthWindow(viewModel, 500);
            }                
        }

        private static void OpenGnssStrategySettings(object arg)
        {
            GnssSettingsParameters gnssSettings = arg as GnssSettingsParameters;
            if (gnssSettings == null)
                return;
            var viewModel = new RibbonBarStrategyParametersViewModel(gnssSettings.DocumentContext);
            ShowFixedWidthWindow(viewModel, 500);
        }

        private static void OpenGnssDataFilteringSettings(object arg)
        {
            GnssSettingsParameters gnssSettings = arg as GnssSettingsParameters;
            if (gnssSettings == null)
                return;
            var viewModel = new RibbonBarDataFilteringParametersViewModel(gnssSettings.DocumentContext);
            ShowFixedWidthWindow(viewModel, 500);
        }

        private static void ProcessAndAnalyseGNSS(object arg)
        {
            // Either license lets processing go on; Single is tried only when the Dual check-out
            // fails.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                {
                    Logger.Warn("Licences for GNSS processing feature failed");
                    return;
                }
            }

            IDocumentContext documentContext = arg as IDocumentContext;

            if (documentContext == null)
            {
                Logger.Warn("documentContext is null");
                return;
            }

            // The null-conditional read covers both a missing settings container and a null
            // Current; either one stops here with a warning.
            GNSSSettings settings = documentContext.GNSSSettings?.Current;
            if (settings == null)
            {
                Logger.Warn("GNSSSettings are not configured");
                return;
            }      

            // Stays null when the settings are already Dual, so the operation runs through the
            // catalog history instead of a settings update.
            GNSSSettings config = null;           

            // Example: with Single settings, a clone is switched to Dual and written back with the
            // operation. The operation itself is built from the unchanged Single settings object.
            if (settings.ProcessingMode != GNSSProcessingMode.Dual)
            {
                // create clone of settings for internal use and switch it to Dual
                config = settings.Clone();
                config.ProcessingMode = GNSSProcessingMode.Dual;
            }

            // Argument order matters: the operation is built from the second argument, and the
            // third, when not null, replaces the document settings.
            ProcessGNSS(documentContext, settings, config);
        }

        /// <summary>
        /// Process GNSS data (baseline) in PostProcessing document context - Standard profile
        /// </summary>        
        /// <param name="arg">GNSS document context with GNSS data</param>
        private static void ProcessGNSSStandard(object arg)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                {
                    Logger.Warn("Licences for GNSS processing feature failed");
                    return;
                }
            }

            IDocumentContext documentContext = arg as IDocumentContext;

            if (documentContext == null)
            {
                Logger.Warn("documentContext is null");
                return;
            }

            GNSSSettings settings = documentContext.GNSSSettings?.Current;
            if (settings == null)
            {
                Logger.Warn("GNSSSettings are not configured");
                return;
            }

            GNSSSettings config = null;

            // Mirrors the Dual handler: a clone is switched to Single only when the current mode
            // differs.
            if (settings.ProcessingMode != GNSSProcessingMode.Single)
            {
                // create clone of settings for internal use and switch it to Single
                config = settings.Clone();
                config.ProcessingMode = GNSSProcessingMode.Single;
            }

            // Both switches below change the document's current settings object, not the clone.
            // The clone was taken earlier, so it keeps the old AdvancedAnalysis and
            // CalculateResiduals values.
            if (settings.ProcessingParameters is Alrinor.Sprout.Dom.Gnss.GNSSProcessingParameters processingParameters && processingParameters.AdvancedAnalysis)
                processingParameters.AdvancedAnalysis = false;

            // residuals are resolvable only in Dual mode
            if (settings.ProcessingParameters.CalculateResiduals == true)
                settings.ProcessingParameters.CalculateResiduals = false;

            ProcessGNSS(documentContext, settings, config);
        }

        /// <summary>
        /// The command entry point routes to a handler by mode, and the handlers repeat the same
        /// license and settings checks. A mode other than Single or Dual logs a warning and
        /// processes nothing.
        /// </summary>
        private static void ProcessGNSS(object arg)
        { 
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                // Dual is not available => try to check Single configuration instead
                if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
                {
                    // missing license
                    Logger.Warn("Licences for GNSS processing feature failed");
                    return;
                }
            }

            IDocumentContext documentContext = arg as IDocumentContext;

            if (documentContext == null)
            {
                Logger.Warn("documentContext is null");
                return;
            }

            GNSSProcessingMode processingMode;

            GNSSSettings documentSettings = documentContext.GNSSSettings?.Current;
            if (documentSettings == null)
            {
                Logger.Warn("GNSSSettings are not configured");
                return;
            }

            // The mode is read from the document settings, so a Single document is handled by
            // ProcessGNSSStandard.
            processingMode = documentSettings.ProcessingMode;

            if (processingMode == GNSSProcessingMode.Single)
            {
                ProcessGNSSStandard(arg);
            }
            else if (processingMode == GNSSProcessingMode.Dual)
            {
                ProcessAndAnalyseGNSS(arg);
            }
            else
            {
                Logger.Warn("GNSSSettings are not configured");
            }
        }

        /// <summary>
        /// The parameters are typed object and cast directly, so an argument of the wrong type
        /// throws InvalidCastException. Both callers pass values they have already checked for null
        /// and type.
        /// </summary>
        private static void ProcessGNSS(object documentContext, object processingGNSSSettings, object modifiedGNSSSettings)
        {
            IDocumentContext gnssDocumentContext = (IDocumentContext)documentContext;

            ProcessGNSSBaselineOperation processGNSSOperation = null;

            try
            {
                // The transformation set provider is wrapped in a Lazy, so the IoC container is
                // queried only if the operation reads Value.
                processGNSSOperation = new ProcessGNSSBaselineOperation((IGNSSSettings)processingGNSSSettings,
                                                                        new Lazy<ITransformationSetProvider>(
                                                                            () => IoC.Get<ITransformationSetProvider>()));

                // Only one path runs: a non-null changed settings object goes to Update together
                // with the operation, and otherwise the operation is executed through the
                // history's Do.
                if (modifiedGNSSSettings != null)
                {
                    // Propagate new calculated GNSSSettings back to Web service dataContext                
                    gnssDocumentContext.GNSSSettings.Update((GNSSSettings)modifiedGNSSSettings, processGNSSOperation);
                }
                else
                {
                    // Process this layer                
                    gnssDocumentContext.Catalog.History.Do(processGNSSOperation);
                }
            }
            finally
            {
                // The finally block disposes the operation even when Update or Do throws. If the
                // constructor throws, the variable is still null and nothing is disposed.
                if (processGNSSOperation != null)
                    processGNSSOperation.Dispose();
            }
        }
    }
}
