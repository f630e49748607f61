using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Operations.Gnss;
using Alrinor.Sprout.Service.Clients;
using Alrinor.Sprout.Service.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.DocumentContext;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Workspace;

using Microsoft.Win32;

using NLog;

using Telerik.Windows.Controls;


namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        #region Fields



        #endregion // Fields

        #region Constructors and Destructors

        #endregion Constructors and Destructors

        #region Methods

        private static bool CanShowGNSSChartManager(object arg)
        {
            return arg is GNSSChartParameters || arg is IEnumerable<GNSSChartParameters>;
        }
        private static bool CanShowTimeSeriesPointChartManager(object arg)
        {
            return arg is TimeSeriesPointChartParameters || arg is IEnumerable<TimeSeriesPointChartParameters>;
        }
        /// <summary>
        /// Enabled if the session can check out the single-frequency processing feature, otherwise
        /// the dual-frequency one; with neither feature checked out the command is always disabled.
        /// </summary>
        private static bool CanStoreGNSSProcessingResult(object arg)
        {
            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
            {
                // Both feature branches validate the parameter in the same way, so the license
                // decides only whether validation happens at all.
                return TryHandleGNSSProcessingResultParameters(arg, true, (result, positions) => { });
            }

            if (LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual))
            {
                return TryHandleGNSSProcessingResultParameters(arg, true, (result, positions) => { });
            }         
            return false;
        }

        private static bool CanUpdateStations(object arg)
        {
            return arg is GenericCommandParameters;
        }

        private static bool CanViewDataInEllipseNeo(object arg)
        {

            var gnssParam = arg as GenericCommandParameters;

            IDocumentContext documentContext = null;
            if (arg is GenericCommandParameters)
            {
                documentContext = ((BaseCommandParameters)gnssParam).DocumentContext;
            }
            else
            {
                return false;
            }


            if (documentContext == null)
            {
                return false;
            }

            // Enabled as soon as any baseline holds a time-series satellite.
#if OTHER_DOMAIN_VERSION
            if (documentContext.QueryCache.GNSSBaselines.Any(baseline => baseline.Satellites.Exists(satellite => satellite.IsTimeSeries())))
            {
                return true;
            }

            // The ordering does not change whether Any finds a match, so this is true whenever
            // some baseline holds a satellite that is not a time series.
            if (documentContext.QueryCache.GNSSBaselines
                .Where(baseline => baseline.Satellites.Any(satellite => satellite.IsTimeSeries() == false))
                .OrderBy(x => x.Name, NaturalStringComparer.DefaultInstance)
                .Any())
            {
                return true;
            }

            // Technical points with GNSS approximations also count as viewable data, even when
            // there are no baselines.
            if (documentContext.QueryCache.TechnicalPoints.Any(tp => tp.GNSSLog.Approximations != null))
            {
                return true;
            }
#endif


            return false;
        }
        private static bool CanZoomInGNSSTo(object arg)
        {
            if (arg is IGNSSTrack)
            {
                return true;
            }
            else if (arg is IGNSSInterval)
            {
                // An interval can only be zoomed to while the timeline is active; a track can be
                // zoomed to at any time.
                return TimelineGovernor.Instance.IsTimelineActive;
            }


            return false;
        }

        /// <summary>
        /// Takes the concrete DocumentContext, not the interface; any other argument, including
        /// null, is ignored.
        /// </summary>
        private static void ClearAllGNSSModes(object obj)
        {
            DocumentContext.DocumentContext documentContext = obj as DocumentContext.DocumentContext;
            if (documentContext == null)
                return;

            GNSSSettings gnssSettings;

            // Returns without changes when any link of the settings chain is missing, so the clone
            // below never sees a null selection.
            if (documentContext.GNSSSettings?.Current?.ProcessingConfiguration?.ProcessingSelection == null)
                return;

            // Settings are changed on a writable clone and handed back through Update, so the
            // current settings object is not edited in place.
            gnssSettings = documentContext.GNSSSettings.Current.CreateWritableClone();

            // The license monitor rewrites the processing selection on the clone before it is
            // stored.
#if OTHER_DOMAIN_VERSION
            LicenseMonitor.Instance.ApplyProcessingSetting(gnssSettings.ProcessingConfiguration.ProcessingSelection);
#endif
            documentContext.GNSSSettings.Update(gnssSettings);
        }
        private static void ClearAllGNSSWindows(object obj)
        {
            DocumentContext.DocumentContext documentContext = obj as DocumentContext.DocumentContext;
            if (documentContext == null)
                return;

            GNSSSettings gnssSettings;

            // With no settings there is nothing to clear and Update is not called.
            gnssSettings = documentContext.GNSSSettings?.Current?.CreateWritableClone();
            if (gnssSettings == null)
                return;

            // Both exclusion lists are optional; a missing list is skipped rather than created.
            gnssSettings.ProcessingConfiguration.SatelliteExclusion?.Clear();
            gnssSettings.ProcessingConfiguration.Exclusion?.Clear();

            documentContext.GNSSSettings.Update(gnssSettings);
        }
        /// <summary>
        /// Does nothing unless the argument carries a document context with a writable undo
        /// catalog.
        /// </summary>
        private static void ClearGNSSProcessingResult(object o)
        {
            IDocumentContext documentContext = (o as GNSSProcessingResultParameters)?.DocumentContext;
            if (documentContext?.Catalog == null)
                return;

            var project = documentContext.Perspective as Alrinor.Sprout.Workspace.Project.ProjectPerspective;
            if (project?.Catalog?.ProjectReference != null && Model.MetadataProviderExtensions.IsReadOnly(project.Catalog.ProjectReference))
                return;

            var operations = new List<Operations.Operation>();

            // Collects one complete delete operation per result found in the parameter and
            // executes them all as a single undoable step, or as one operation when only one was
            // collected. Nothing runs if the parameter cannot be handled.
            if (TryHandleGNSSProcessingResultParameters(o, false, (result, positions) =>
                operations.Add(Sprout.Operations.Operation.Factory.NewDeleteOperation(result))))
            {
                documentContext.Catalog.History.Do(
                    Sprout.Operations.Operation.Factory.NewSingleOrCompositeOperation(operations));
            }
        }
        #endregion Methods
    }
}
