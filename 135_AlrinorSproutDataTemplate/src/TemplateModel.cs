/*
 * Gives templates one object holding a project's catalog, session, query cache and settings,
 * together with a set of parameters. The public constructors copy these from a DataContext.
 * WithParameters builds a new model that shares all of them and merges new parameters over the old
 * ones. Parameters can be read as a dictionary or, through DynamicParameters, as a dynamic object.
 * Each load method opens its own read unit on the catalog, and LoadSettings falls back from the
 * project catalog to the session's predefined catalog.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Gnss;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

// ReSharper disable InconsistentNaming

namespace Alrinor.Sprout.Data.Template
{
    public class TemplateModel
    {
        /// <summary>
        /// The catalog read by the Load methods and searched first by LoadSettings; it is not
        /// exposed.
        /// </summary>
        private readonly IPersistenceCatalog catalog;
        private readonly Session session;
        private ExpandoObject dynamicParameters;

        public TemplateModel(DataContext dataContext)
            : this(dataContext, new Dictionary<string, object>())
        {
        }

        public TemplateModel(DataContext dataContext, string filename)
            : this(dataContext, new Dictionary<string, object>())
        {
            Filename = filename;
            // Directory stays null for a null or empty file name.
            if (!string.IsNullOrEmpty(filename))
                Directory = System.IO.Path.GetDirectoryName(filename);
        }

        protected TemplateModel(DataContext dataContext, IDictionary<string, object> parameters)
        {
            if (dataContext == null)
                throw new ArgumentNullException("dataContext");

            // A null dictionary is replaced by an empty one, so Parameters is never null for
            // models built here.
            Parameters = parameters ?? new Dictionary<string, object>();
            catalog = dataContext.Catalog;
            session = dataContext.Session;
            Content = dataContext.QueryCache;
            DatabaseLocation = dataContext.DatabaseLocation;
            ProjectSettings = dataContext.ProjectSettings;
            StakeoutSettings = dataContext.StakeoutSettings;
            TpsSettings = dataContext.TPSSettings;
            GNSSSettings = dataContext.GNSSSettings;
            EntityRepresentationProvider = dataContext.EntityRepresentationProvider;
            AdjustmentSettings = dataContext.AdjustmentSettings;
            ProjectInformation = dataContext.ProjectMetadata;
            ApplicationInformation = dataContext.ApplicationInformation;
            CodeLookupTable = dataContext.CodeLookupTable;
            OrdinateProvider = dataContext.OrdinateProvider;
            TransformationSetProvider = dataContext.TransformationSetProvider;
            InfrastructureSettings = dataContext.InfrastructureSettings;
            CutFillMapSettings = dataContext.CutFillMapSettings;
            CogoSettings = dataContext.CogoSettings;
        }

        /// <summary>
        /// Derived model shares every setting object, the catalog and the session with the source.
        /// Database location, file name and directory are never copied, so a model made by
        /// WithParameters has these unset.
        /// </summary>
        protected TemplateModel(TemplateModel templateModel, IDictionary<string, object> parameters)
        {
            if (templateModel == null)
                throw new ArgumentNullException("templateModel");

            // With no new parameters, the derived model shares the source's dictionary itself, so
            // an addition made through either model shows in both.
            if (parameters == null)
            {
                Parameters = templateModel.Parameters;
            }
            else
            {
                // The passed dictionary is used as-is and receives the inherited entries, so the
                // caller's own dictionary is changed, and keys it already has win. For example,
                // new a=1 over a source holding a=0 and b=2 yields a=1 and b=2.
                Parameters = parameters;

                foreach (var kv in templateModel.Parameters.Where(p => !Parameters.ContainsKey(p.Key)))
                    Parameters.Add(kv);
            }

            catalog = templateModel.catalog;
            session = templateModel.session;
            Content = templateModel.Content;
            ProjectSettings = templateModel.ProjectSettings;
            StakeoutSettings = templateModel.StakeoutSettings;
            TpsSettings = templateModel.TpsSettings;
            GNSSSettings = templateModel.GNSSSettings;
            EntityRepresentationProvider = templateModel.EntityRepresentationProvider;
            AdjustmentSettings = templateModel.AdjustmentSettings;
            ProjectInformation = templateModel.ProjectInformation;
            ApplicationInformation = templateModel.ApplicationInformation;
            CodeLookupTable = templateModel.CodeLookupTable;
            OrdinateProvider = templateModel.OrdinateProvider;
            TransformationSetProvider = templateModel.TransformationSetProvider;
            InfrastructureSettings = templateModel.InfrastructureSettings;
            CutFillMapSettings = templateModel.CutFillMapSettings;
            CogoSettings = templateModel.CogoSettings;
        }

        public AdjustmentSettings AdjustmentSettings { get; }

        public ApplicationInformation ApplicationInformation { get; }

        public CodeLookupTable CodeLookupTable { get; }

        public CogoSettings CogoSettings { get; }

        public IQueryCache Content { get; }

        public CutFillMapSettings CutFillMapSettings { get; }

        public string DatabaseLocation { get; }

        public string Directory { get; }

        public dynamic DynamicParameters
        {
            get
            {
                // CreateDynamicParameters runs on every read, but only the first value stored is
                // kept and returned from then on. Later changes to Parameters show here only when
                // Parameters is itself that ExpandoObject.
                Interlocked.CompareExchange(ref dynamicParameters, CreateDynamicParameters(), null);
                return dynamicParameters;
            }
        }

        public EntityRepresentationProvider EntityRepresentationProvider { get; }

        public string Filename { get; }

        public GNSSSettings GNSSSettings { get; }

        public InfrastructureSettings InfrastructureSettings { get; }

        public OrdinateProvider OrdinateProvider { get; }

        public IDictionary<string, object> Parameters { get; }

        public IProjectMetadata ProjectInformation { get; }

        public ProjectSettings ProjectSettings { get; }

        public StakeoutSettings StakeoutSettings { get; }

        public TPSSettings TpsSettings { get; }

        public ITransformationSetProvider TransformationSetProvider { get; }

        public IEnumerable<IGNSSObservation> CreateGNSSObservationIterator(GNSSTrack gnssTrack)
        {
            if (gnssTrack == null)
                throw new ArgumentNullException("gnssTrack");

            return GNSSObservationIterator.Create(catalog, gnssTrack);
        }

        public AdjustmentKernelResult LoadAdjustmentKernelResult(AdjustmentResult adjustmentResult)
        {
            if (adjustmentResult == null)
                throw new ArgumentNullException("adjustmentResult");

            AdjustmentKernelResult adjustmentKernelResult;
            // The flag returned by TryGetResult is not checked, so the caller gets whatever it
            // left in the out value.
            using (var cou = catalog.BeginRead())
                adjustmentResult.TryGetResult(cou, out adjustmentKernelResult);
            return adjustmentKernelResult;
        }

        public GNSSKernelResultGroup LoadGNSSKernelResultGroup(GNSSProcessingResult gnssProcessingResult)
        {
            if (gnssProcessingResult == null)
                throw new ArgumentNullException("gnssProcessingResult");

            GNSSKernelResultGroup gnssKernelResultGroup;
            // Same pattern as LoadAdjustmentKernelResult, with one read unit per call.
            using (var cou = catalog.BeginRead())
                gnssProcessingResult.TryGetResult(cou, out gnssKernelResultGroup);
            return gnssKernelResultGroup;
        }

        public MvsKernelResult LoadMvsKernelResult(MvsProcessingResult mvsProcessingResult)
        {
            if (mvsProcessingResult == null)
                throw new ArgumentNullException("mvsProcessingResult");

            MvsKernelResult mvsKernelResult;
            using (var cou = catalog.BeginRead())
                mvsProcessingResult.TryGetResult(cou, out mvsKernelResult);
            return mvsKernelResult;
        }

        public T LoadSettings<T>(string settingKey)
        {
            T value;
            // The project catalog wins, and the predefined catalog is tried only when the key is
            // absent there; default(T) comes back when neither catalog holds the key.
            if (TryLoadSettings(catalog, settingKey, out value))
                return value;
            // A null session entry gives a null catalog, which TryLoadSettings treats as not
            // found, while an entry of another type makes the cast throw.
            if (TryLoadSettings(((Perspective<IGlobalCatalog>)session["predefined"])?.Catalog, settingKey, out value))
                return value;
            return default(T);
        }

        public virtual TemplateModel WithParameters(IDictionary<string, object> parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            return new TemplateModel(this, parameters);
        }

        public virtual TemplateModel WithParameters(object parameters)
        {
            if (parameters == null)
                throw new ArgumentNullException("parameters");

            // An object is turned into an ExpandoObject from its public properties; an
            // ExpandoObject argument is used itself and so receives the inherited parameters.
            return new TemplateModel(this, parameters.ToExpando());
        }

        private static bool TryLoadSettings<T>(IPersistenceCatalog catalog, string settingKey, out T value)
        {
            // A null or empty key throws before any catalog is checked, so LoadSettings with such
            // a key always throws.
            if (string.IsNullOrEmpty(settingKey))
                throw new ArgumentNullException("settingKey");

            if (catalog == null)
            {
                value = default(T);
                return false;
            }

            using (var cou = catalog.BeginRead())
            {
                // All settings are stored as byte arrays in one GenericSettings record named
                // ImportExportSettings, each under its own key.
                var gs = cou.Get<GenericSettings, string>("ImportExportSettings");
                if (gs != null && gs.Properties.ContainsKey(settingKey))
                {
                    // A stored value that is not a byte array makes the cast throw.
                    value = BinaryConverter.FromByteArray<T>((byte[])gs.Properties[settingKey]);
                    return true;
                }
            }
            value = default(T);
            return false;
        }

        private ExpandoObject CreateDynamicParameters()
        {
            if (Parameters == null)
                return new ExpandoObject();
            // An ExpandoObject parameter set is returned as the same object, not copied.
            if (Parameters is ExpandoObject)
                return ((ExpandoObject)Parameters);

            IDictionary<string, object> expandoObject = new ExpandoObject();
            // Any other parameter set is copied shallowly: its keys and values go into a new
            // ExpandoObject, and the values themselves are shared.
            foreach (var param in Parameters)
                expandoObject.Add(param);
            return (ExpandoObject)expandoObject;
        }
    }
}
