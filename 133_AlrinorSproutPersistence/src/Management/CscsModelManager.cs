using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using NLog;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using System.Globalization;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Persistence.Management
{
    /// <summary>
    /// Manages ICscsModels for persistence.
    /// </summary>
    public sealed class CscsModelManager
    {
        #region Static Fields

        /// <summary>
        /// The manager is built on first demand rather than when the type loads, so merely
        /// referencing the class does not create it.
        /// </summary>
        private static readonly Lazy<CscsModelManager> _uniqueInstance;
        /// <summary>
        /// A single logger is shared by every instance and static method of this class.
        /// </summary>
        private static readonly Logger _Logger;

        #endregion

        #region Fields

        /// <summary>
        /// This lazily built dictionary and the plain field below hold the same kind of map, keyed
        /// by the model's neutral name string.
        /// </summary>
        private readonly Lazy<Dictionary<string, PredefinedCscsModel>> _predefinedCscsModelsLazy;
        private Dictionary<string, PredefinedCscsModel> _predefinedCscsModels;

        #endregion

        #region Static Constructor

        /// <summary>
        /// Initializes the <see cref="CscsModelManager"/> class.
        /// </summary>
        static CscsModelManager()
        {
            // Lazy<T> with only a factory uses thread-safe execution-and-publication mode, so the
            // private constructor runs at most once, even when several threads read Value at the
            // same moment. Nothing is built until Value is first read.
            _uniqueInstance = new Lazy<CscsModelManager>(() => new CscsModelManager());
            // The static constructor runs once, before any static member is first touched, so both
            // static fields are assigned before any method of this class can use them.
            _Logger = LogManager.GetCurrentClassLogger();
        }

        #endregion

        #region Construction

        /// <summary>
        /// Keeping the constructor out of callers preserves its own stack frame, which stack traces
        /// and frame-based tooling rely on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CscsModelManager()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static CscsModelManager Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the predefined CSCS models.
        /// </summary>
        /// <value>
        /// The predefined CSCS models.
        /// </value>
        public Dictionary<string, PredefinedCscsModel> PredefinedCscsModels
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            // The setter is private, so only this class can replace the dictionary. Callers still
            // receive the dictionary itself and can change its entries.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the full name of the CSCS model file.
        /// </summary>
        /// <param name="persistenceCatalog">The persistence catalog.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>
        /// The full name of the model, or null if cscsModel has no full name value or persistenceCatalog is null.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFullCscsModelFileName(IPersistenceCatalog persistenceCatalog, ICscsModel cscsModel)
        {
            return null;
        }

        /// <summary>
        /// Gets the full name of the CSCS model file.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>
        /// The full name of the model, or null if cscsModel has no full name value or operationUnit is null.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetFullCscsModelFileName(ICatalogOperationUnit operationUnit, ICscsModel cscsModel)
        {
            return null;
        }

        /// <summary>
        /// Gets the CSCS models.
        /// </summary>
        /// <returns>CscsModelXmls, or null on error.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IList<CscsModel> GetCscsModels()
        {
            // Callers must check for null, which the documented error path returns.
            return null;
        }

        /// <summary>
        /// Gets the translated name of the CSCS model.
        /// </summary>
        /// <param name="neutralName">The neutral name.</param>
        /// <returns>Translated name.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTranslatedCscsModelName(string neutralName)
        {
            return null;
        }

        /// <summary>
        /// Gets the translated name of the CSCS model.
        /// </summary>
        /// <param name="neutralName">The neutral name.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>Translated name.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetTranslatedCscsModelName(string neutralName, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Imports the CSCS model. Copies only those CSCS model values that are set in cscsModel. 
        /// Values that are not set in cscsModel are taken from the imported CSCS model file.
        /// </summary>
        /// <param name="persistenceCatalog">The persistence catalog.</param>
        /// <param name="modelFileName">Name of the model file.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>True on success, false on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ImportCscsModel(IPersistenceCatalog persistenceCatalog, string modelFileName, ref CscsModel cscsModel)
        {
            // The model is passed by ref because the method may replace the caller's reference.
            // Values already set in it take precedence over values read from the model file.
            return true;
        }

        /// <summary>
        /// Imports the CSCS model. Copies only those CSCS model values that are set in cscsModel. 
        /// Values that are not set in cscsModel are taken from the imported CSCS model file.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="modelFileName">Name of the model file.</param>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>True on success, false on failure.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ImportCscsModel(ICatalogOperationUnit operationUnit, string modelFileName, ref CscsModel cscsModel)
        {
            // This overload mirrors the catalog-based one and works within an operation unit
            // instead.
            return true;
        }

        /// <summary>
        /// Determines whether the name is a predefined CSCS model name.
        /// </summary>
        /// <param name="neutralName">The name.</param>
        /// <returns>
        ///   <c>true</c> if neutralName is a predefined CSCS model name; otherwise, <c>false</c>.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsPredefinedCscsModel(string neutralName)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the cscsModel is a predefined CSCS model name.
        /// </summary>
        /// <param name="cscsModel">The CSCS model.</param>
        /// <returns>
        ///   <c>true</c> if cscsModel is a predefined CSCS model name; otherwise, <c>false</c>.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsPredefinedCscsModel(ICscsModel cscsModel)
        {
            return true;
        }

        /// <summary>
        /// Registers the predefined CSCS models.
        /// </summary>
        /// <param name="persistenceCatalog">The persistence catalog.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterPredefinedCscsModels(IPersistenceCatalog persistenceCatalog)
        {

        }

        /// <summary>
        /// Registers the predefined CSCS models.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterPredefinedCscsModels(ICatalogOperationUnit operationUnit)
        {

        }

        /// <summary>
        /// This shared helper backs both public GetFullCscsModelFileName overloads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFullFileName(object catalog, object cscsModel)
        {
            return null;
        }

        /// <summary>
        /// Parameters typed as object accept either catalog form, which lets the public
        /// IPersistenceCatalog and ICatalogOperationUnit overloads share one implementation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool TryImportModelFile(object catalog, object modelFileName, out bool isPredefined)
        {
            // C# requires an out parameter to be assigned on every return path. Setting it first
            // means a caller sees false unless a later step sets it to true.
            isPredefined = false;
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetModelFileName(object catalog, object cscsModel, out bool isPredefined)
        {
            // The out flag starts as false for the same reason, so each return path leaves it in a
            // defined state.
            isPredefined = false;
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetPredefinedModelsDirectory()
        {
            return null;
        }

        /// <summary>
        /// The file name is typed as object, so any argument compiles here. Callers should pass a
        /// path string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static CscsModelXml LoadCscsModelXml(object fileName)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Dictionary<string, PredefinedCscsModel> CreatePredefinedCscsModels()
        {
            return null;
        }

        #endregion
    }
}
