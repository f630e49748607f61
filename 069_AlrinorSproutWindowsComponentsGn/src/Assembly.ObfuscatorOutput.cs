/*
 * Turns command parameters into GNSS site actions: it rebuilds the cached reference-station list
 * from a provider's downloaded sites as create, modify and delete operations, starts station
 * updates under busy tickets, exports project data to a folder and launches an external viewer on
 * it, zooms the active timeline and collects processing results by timestamp.
 * UpdateSmartNetSiteList only returns operations and never runs them, so the caller decides when
 * they take effect. The many small internal static members each cast their object arguments and
 * forward to one property, setter or call, so a wrong argument type throws InvalidCastException
 * inside them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.Properties;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        /// <summary>
        /// Returns an empty list when the provider key has no client context or reconnecting fails;
        /// otherwise each downloaded site yields one create or modify operation, followed by delete
        /// operations for matching cached stations that were not downloaded.
        /// </summary>
        private static IEnumerable<Operation> UpdateSmartNetSiteList(object documentContext, object gnssDataProvider)
        {
            // The same object that stores the provider key also supplies the predicate used to
            // choose cached stations for deletion further down.
            Assembly.bq providerState = new Assembly.bq();
            // A non-string argument throws InvalidCastException here, while null passes through as
            // a null key.
            providerState.gnssDataProvider = (string)gnssDataProvider;
            List<Operation> list = new List<Operation>();
            SmartNetConnectionManager.SmartNetClientContext context;
            if (SmartNetConnectionManager.Instance.TryGetSmartNetClientContext(providerState.gnssDataProvider, out context))
            {
                ICollectionCacheRule<GNSSReferenceStation> gNSSReferenceStations = ((IDocumentContext)documentContext).QueryCache.GNSSReferenceStations;
                // Logging out before TryConnect means the site list below is always fetched over a
                // new connection, not an existing session.
                context.SmartNetClient.Logout();
                // When reconnecting fails, no fresh site list exists, so the cached stations are
                // kept and nothing is created, modified or deleted.
                if (!SmartNetConnectionManager.Instance.TryConnect(providerState.gnssDataProvider))
                {
                    return list;
                }
                // Result blocks the calling thread until the download finishes, and a faulted task
                // surfaces here as an AggregateException.
                List<GNSSReferenceStation> siteList = context.SmartNetClient.GetSites().Result;
                // A null result is treated as no sites, so every cached station that passes the
                // predicate later gets a delete operation instead of the method failing.
                if (siteList == null)
                {
                    siteList = new List<GNSSReferenceStation>();
                }
                // Distinct keeps the first site for each StationId, so downloading A, B, A gives
                // A, B and only one operation per id, never a second create for the same station.
                List<GNSSReferenceStation> list2 = new List<GNSSReferenceStation>(siteList.Distinct(new GenericComparer<GNSSReferenceStation>(station => station.StationId)));
                foreach (GNSSReferenceStation startion in list2)
                {
                    // SingleOrDefault throws InvalidOperationException if the cache holds two
                    // stations with the same StationId; the comparison is ordinal and
                    // case-sensitive.
                    GNSSReferenceStation statio = Enumerable.SingleOrDefault<GNSSReferenceStation>((IEnumerable<GNSSReferenceStation>)gNSSReferenceStations, delegate(GNSSReferenceStation cachedStation)
                    {
                        return string.Equals(startion.StationId, cachedStation.StationId);
                    });
                    if (statio != null)
                    {
                        // Copying IsFavourite onto the downloaded station keeps the user's
                        // favourite flag when the modify operation swaps the cached entity for the
                        // new one.
                        startion.IsFavourite = statio.IsFavourite;
                    }
                    // Modify takes the cached entity and its replacement, so the cached station's
                    // identity is kept and only its values change.
                    list.Add((statio != null ? Operation.Factory.NewModifyOperation(statio, startion) : Operation.Factory.NewCreateOperation(startion)));
                }
                // This comparer is used only for the Contains check below and not for the
                // de-duplication above, which compares by StationId.
                GenericComparer<GNSSReferenceStation> comparer = new GenericComparer<GNSSReferenceStation>(new Func<GNSSReferenceStation, GNSSReferenceStation, bool>(Assembly.an.hz.qz), new Func<GNSSReferenceStation, int>(Assembly.an.hz.ra));
                // Example: with cached A, B, C and downloaded A, D, the list so far holds Modify A
                // and Create D; B and C then get delete operations if they pass the predicate and
                // the comparer finds no match in the download.
                foreach (GNSSReferenceStation item in Enumerable.Where<GNSSReferenceStation>((IEnumerable<GNSSReferenceStation>)gNSSReferenceStations, new Func<GNSSReferenceStation, bool>(providerState.tf)))
                {
                    if (!Enumerable.Contains<GNSSReferenceStation>(list2, item, comparer))
                    {
                        list.Add(Operation.Factory.NewDeleteOperation(item));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Anything that is not GenericCommandParameters, including null, throws
        /// ArgumentNullException naming obj.
        /// </summary>
        private static void UpdateSmartNetStations(object obj)
        {
            // The parameters go into this object so that its th action, run as a task, can reach
            // them.
            Assembly.bs param = new Assembly.bs();
            param.param = obj as CommandParameters.GenericCommandParameters;
            if (param.param != null)
            {
                // The busy ticket shows the updating message until the using block disposes it,
                // which happens after the wrapped task has been handed on.
                using (BusyManager.Instance.GetTicket("GnssSite", "UpdateSmartNetStations", Resources.GNSSDownload_UpdatingStationList))
                {
                    // ContinueWithErrorLogging attaches logging to the task's failure path before
                    // the task is passed to the outer call.
                    Assembly.xPTVfoBMwmF99BXGJXm(Alrinor.Sprout.Extensions.TaskExtensions.ContinueWithErrorLogging((Task)Assembly.y4uYU9B90sJnatsg1BT(new Action(param.th))));
                }
                return;
            }
            throw new ArgumentNullException("obj");
        }

        /// <summary>
        /// Follows the same steps as UpdateSmartNetStations but uses the ti action and hands the
        /// logged task to NonBlockingWait while the busy ticket is held.
        /// </summary>
        private static void UpdateSmartNetOnPremiseStations(object obj)
        {
            Assembly.bt param = new Assembly.bt();
            param.param = obj as CommandParameters.GenericCommandParameters;
            if (param.param != null)
            {
                using (BusyManager.Instance.GetTicket("GnssSite", "UpdateSmartNetOnPremiseStations", Resources.GNSSDownload_UpdatingStationList))
                {
                    Alrinor.Sprout.Windows.TaskExtensions.NonBlockingWait(Alrinor.Sprout.Extensions.TaskExtensions.ContinueWithErrorLogging((Task)Assembly.y4uYU9B90sJnatsg1BT(new Action(param.ti))));
                }
                return;
            }
            throw new ArgumentNullException("obj");
        }

        /// <summary>
        /// Exports the current project perspective into a folder named after the project, then
        /// starts the viewer executable with the exported file as its argument.
        /// </summary>
        private static void ViewDataInEllipseNeo(object obj)
        {
            IDocumentContext documentContext = (obj as CommandParameters.GenericCommandParameters)?.DocumentContext;
            if (documentContext == null)
            {
                throw new ArgumentNullException("obj");
            }
            // When no exporter value is available the command does nothing, with no message.
            if (Assembly.EllipseNeoExporter.Value == null)
            {
                return;
            }
            string text = (string)Assembly.GetEllipseNeoExecutablePathValue();
            // A missing executable path shows a message and stops before any folder or export work
            // starts.
            if (string.IsNullOrEmpty(text))
            {
                Assembly.j1Yaa1BmG7rJGIPUFQa(Assembly.K34uV7Bfw1utRDW8qSj());
                return;
            }
            using ((BusyTicket)Assembly.qyaY3MBL1olrGDyyMQg(BusyManager.Instance, "GnssSite", "ViewDataInEllipseNeo"))
            {
                ProjectPerspective projectPerspective = (ProjectPerspective)Assembly.RQk4G9rhyR9OcwpAFDT(documentContext);
                // Characters that are not allowed in file names become '_', so a project name like
                // "Site:1" gives the folder name "Site_1".
                string fileName = Alrinor.Sprout.Utility.FileUtils.ReplaceInvalidFileNameChars((string)Assembly.IqguAwBGWl7VPrtvaKD(Assembly.vR0o92BaEnJW2DixVXc(projectPerspective)), '_');
                string str = Path.Combine((string)Assembly.DawxnxBK3IBiQg7LRV9(), fileName);
                if (string.IsNullOrEmpty(str))
                {
                    return;
                }
                // When this check on the export path succeeds, a call with true runs on the same
                // path and the thread then sleeps one second before the next call on that path.
                if (Assembly.xiX8I66xn8TTQKpT6tR(str))
                {
                    Assembly.Tm8acPBwuTTQJyQJ6SM(str, true);
                    System.Threading.Thread.Sleep(1000);
                }
                Assembly.v4nZBpB5egT2qiDcKRE(str);
                // A failed export is logged and reported, but execution continues, so the viewer
                // is still started on whatever the folder holds.
                if (!((ExportResult)Assembly.CEkKZ7Bs9xGEdRKZ8yn(Assembly.EllipseNeoExporter.Value, string.Empty, str, Assembly.ftjYtgBVDt1EhaJ8EyC(projectPerspective))).HasDataExported)
                {
                    Assembly.XObPdQ6iu75aRoIDRbu(Assembly.Logger, Assembly.GetString(3332));
                    Assembly.j1Yaa1BmG7rJGIPUFQa(Resources.ViewData_EllipseNeo_Message_ExportDataFailed);
                }
                // The file passed to the viewer is the export folder combined with a name taken
                // from the exporter.
                string str2 = Path.Combine(str, (string)Assembly.e6FfDgBbfVaP4AvFPwQ(Assembly.EllipseNeoExporter.Value));
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = Path.Combine(text, (string)Assembly.GetString(284));
                info.Arguments = (string)Assembly.FcvMFYBgDjlftfOfsfR(Assembly.GetString(3394), str2, Assembly.GetString(3406));
                // ProcessStartInfo only honours Verb when UseShellExecute is true, so both
                // settings are needed together.
                info.UseShellExecute = true;
                info.Verb = (string)Assembly.GetString(3412);
                // A start failure is logged and shown as a message instead of propagating, and the
                // busy ticket is still disposed when the using block ends.
                try
                {
                    Assembly.FcupBQBnYr6xpO05pq5(info);
                }
                catch (Exception exception)
                {
                    Assembly.FKONvX6JfaHYoEKNbTD(Assembly.Logger, exception, Assembly.GetString(3426));
                    Assembly.j1Yaa1BmG7rJGIPUFQa(Assembly.YSC2SMBPnxXqfQFEroA());
                }
            }
        }

        /// <summary>
        /// Does nothing when no timeline is active; an argument that is not an IEntity throws
        /// InvalidCastException.
        /// </summary>
        private static void ZoomInGNSSTo(object obj)
        {
            Alrinor.Sprout.Windows.Components.Gnss.TimeLine.TimelineControl activeTimeLine = ((Alrinor.Sprout.Windows.Components.Gnss.TimeLine.TimelineGovernor)Assembly.oWSsoQ6eTkiJUXlpwWs()).ActiveTimeLine;
            if (activeTimeLine != null)
            {
                activeTimeLine.ZoomTo((IEntity)obj);
            }
        }

        /// <summary>
        /// Keeps the chain positions that pass the predicate and whose DateTime is in the state's
        /// timestamps, and returns their processing results in chain order, so a chain with no
        /// matching times gives an empty list.
        /// </summary>
        private static List<IGNSSProcessingMeasurementResult> GetProcessingResults(object chain, ref Assembly.bb state)
        {
            List<IGNSSProcessingMeasurementResult> list = new List<IGNSSProcessingMeasurementResult>();
            foreach (IGNSSMeasurement ignssmeasurement in Enumerable.Where<IGNSSMeasurement>((IEnumerable<IGNSSMeasurement>)((IGNSSChain)chain).Positions, new Func<IGNSSMeasurement, bool>(Assembly.an.hz.nq)))
            {
                if (state.sh.Timestamps.Contains(((IMeasurement)ignssmeasurement).DateTime))
                {
                    list.Add(((IMeasurement)ignssmeasurement).GNSSProcessingResult);
                }
            }
            return list;
        }

        /// <summary>
        /// These three wrappers expose the private registration methods at internal level and add
        /// no ordering or checks of their own.
        /// </summary>
        internal static void InvokeRegisterViewModels()
        {
            Assembly.RegisterViewModels();
        }

        internal static void InvokeRegisterCommands()
        {
            Assembly.RegisterCommands();
        }

        internal static void InvokeRegisterGovernor()
        {
            Assembly.RegisterGovernor();
        }

        /// <summary>
        /// True until the static instance field has been set; GetInstance returns that field as it
        /// is, including null.
        /// </summary>
        internal static bool IsInstanceMissing()
        {
            return Assembly.BLGclqYf28MYWuqmZm == null;
        }

        internal static Assembly GetInstance()
        {
            return Assembly.BLGclqYf28MYWuqmZm;
        }

        internal static object GetEllipseNeoExecutablePathValue()
        {
            return Assembly.GetEllipseNeoExecutablePath();
        }

        /// <summary>
        /// Null and "" both return true; any other non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool IsNullOrEmptyString(object a)
        {
            return string.IsNullOrEmpty((string)a);
        }

        /// <summary>
        /// Looks up a string by integer index; every message, file name and verb built in
        /// ViewDataInEllipseNeo comes from these lookups.
        /// </summary>
        internal static object GetString(int a)
        {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(a);
        }

        /// <summary>
        /// Path.Combine returns b unchanged when b is rooted and throws ArgumentNullException when
        /// either part is null.
        /// </summary>
        internal static object CombinePath(object a, object b)
        {
            return Path.Combine((string)a, (string)b);
        }

        /// <summary>
        /// Returns the same value as GetParametersDocumentContext further down, since both read
        /// DocumentContext from BaseCommandParameters.
        /// </summary>
        internal static object GetDocumentContext(object a)
        {
            return ((CommandParameters.BaseCommandParameters)a).DocumentContext;
        }

        internal static object GetParametersAgency(object a)
        {
            return ((CommandParameters.GNSSAntennaCalibrationParameters)a).Agency;
        }

        internal static AntennaCorrectionKind GetParametersCorrectionKind(object a)
        {
            return ((CommandParameters.GNSSAntennaCalibrationParameters)a).AntennaCorrectionKind;
        }

        internal static object GetQueryCache(object a)
        {
            return ((IDocumentContext)a).QueryCache;
        }

        internal static object GetRootId(object a)
        {
            return ((IObjectReference)a).RootId;
        }

        internal static object GetIgsName(object a)
        {
            return ((GNSSAntenna)a).IGSName;
        }

        internal static object GetCalibrationAgency(object a)
        {
            return ((GNSSAntennaCalibration)a).Agency;
        }

        /// <summary>
        /// Ordinal and case-sensitive; two nulls compare equal, and null against a string does not.
        /// </summary>
        internal static bool StringEquals(object a, object b)
        {
            return string.Equals((string)a, (string)b);
        }

        internal static AntennaCorrectionKind GetCalibrationCorrectionKind(object a)
        {
            return ((GNSSAntennaCalibration)a).CorrectionKind;
        }

        internal static object GetCloneFactory()
        {
            return CloneFactory.Default;
        }

        internal static void SetCalibrationAgency(object a, object b)
        {
            ((GNSSAntennaCalibration)a).Agency = (string)b;
        }

        internal static object GetCalibrationSourceAgency(object a)
        {
            return ((GNSSAntennaCalibration)a).SourceAgency;
        }

        internal static void SetCalibrationSourceAgency(object a, object b)
        {
            ((GNSSAntennaCalibration)a).SourceAgency = (string)b;
        }

        internal static void SetCalibrationFlags(object a, GNSSAntennaCalibrationFlags b)
        {
            ((GNSSAntennaCalibration)a).CalibrationFlags = b;
        }

        internal static object GetOperationFactory()
        {
            return Operation.Factory;
        }

        /// <summary>
        /// The factory comes first, followed by the entity to modify and the entity whose values
        /// replace it, matching the order used in UpdateSmartNetSiteList.
        /// </summary>
        internal static object NewModifyOperation(object a, object b, object c)
        {
            return ((OperationFactory)a).NewModifyOperation((IEntity)b, (IEntity)c);
        }

        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        internal static object GetCatalog(object a)
        {
            return ((Alrinor.Sprout.Windows.Components.Contracts.IDocumentContext)a).Catalog;
        }

        internal static object GetHistory(object a)
        {
            return ((IPersistenceCatalog)a).History;
        }

        /// <summary>
        /// Runs the operation through the history taken from a catalog, so callers normally chain
        /// GetCatalog, GetHistory and then this method.
        /// </summary>
        internal static void DoOperation(object a, object b)
        {
            ((IOperationHistory)a).Do((IOperation)b);
        }

        internal static object GetParametersDocumentContext(object a)
        {
            return ((CommandParameters.BaseCommandParameters)a).DocumentContext;
        }

        internal static object GetResolver(object a)
        {
            return ((IDocumentContext)a).Resolver;
        }

        internal static bool MatchesSetup(object a, object b)
        {
            return ((Assembly.al)a).hs((GNSSInstrumentSetupEntity)b);
        }

        internal static object GetPointId(object a)
        {
            return ((ITechnicalPoint)a).PointId();
        }

        internal static object GetAbstractPoint(object a)
        {
            return ((ITechnicalPoint)a).AbstractPoint;
        }

        internal static void SetAbstractPoint(object a, object b)
        {
            ((TechnicalPoint)a).AbstractPoint = (IAbstractPoint)b;
        }

        internal static void SetPosition(object a, object b)
        {
            ((TechnicalPoint)a).Position = (IPosition)b;
        }

        internal static void SetPointRole(object a, PointRole b)
        {
            ((TechnicalPoint)a).PointRole = b;
        }

        internal static void SetDataSource(object a, object b)
        {
            ((Groupable)a).DataSource = (IDataSource)b;
        }

        /// <summary>
        /// Returns local time, not UTC, so the value stored by SetDateTime follows the machine's
        /// time zone.
        /// </summary>
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }

        internal static void SetDateTime(object a, DateTime b)
        {
            ((TechnicalPoint)a).DateTime = b;
        }

        internal static object GetQuality(object a)
        {
            return ((IPosition)a).Quality;
        }

        internal static void SetQuality(object a, object b)
        {
            ((IPosition)a).Quality = (IQuality)b;
        }

        internal static object NewCreateOperation(object a, object b)
        {
            return ((OperationFactory)a).NewCreateOperation((IEntity)b);
        }

        internal static object GetSetupAbstractPoint(object a)
        {
            return ((ISetup)a).AbstractPoint();
        }

        internal static void SetTechnicalPoint(object a, object b)
        {
            ((SetupEntity)a).TechnicalPoint = (ITechnicalPoint)b;
        }

        /// <summary>
        /// Uses the non-generic IEnumerator; returns false once the sequence is exhausted and does
        /// not reset it.
        /// </summary>
        internal static bool MoveNext(object a)
        {
            return ((System.Collections.IEnumerator)a).MoveNext();
        }
    }
}
