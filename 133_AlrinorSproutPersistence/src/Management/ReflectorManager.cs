using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;

using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Xml;

using NLog;

namespace Alrinor.Sprout.Persistence.Management
{
	/// <summary>
	///   Manages all predefined reflectors.
	/// </summary>
	public sealed class ReflectorManager
	{
		/// <summary>
		/// Lazy&lt;T&gt; defaults to thread-safe creation, so only one manager is ever built, on
		/// the first read of Instance.
		/// </summary>
		private static readonly Lazy<ReflectorManager> instance = new Lazy<ReflectorManager>(() => new ReflectorManager());
		private static readonly Logger logger = LogManager.GetCurrentClassLogger();

		private Dictionary<string, PredefinedReflector> predefinedReflectors = new Dictionary<string, PredefinedReflector>();

		/// <summary>
		///   Defines a private constructor.
		/// </summary>
		private ReflectorManager()
		{
		}

		/// <summary>
		///   Gets the singleton instance of the reflector manager.
		/// </summary>
		/// <value>
		///   The instance.
		/// </value>
		public static ReflectorManager Instance
		{
			get { return instance.Value; }
		}
		
		/// <summary>
		///   Gets the predefined reflectors.
		/// </summary>
		/// <value>
		///   The predefined reflectors.
		/// </value>
		public Dictionary<string, PredefinedReflector> PredefinedReflectors
		{
			get { return predefinedReflectors; }
			// The setter is private, so only this class can replace the dictionary; callers can
			// still edit its entries.
			private set { predefinedReflectors = value; }
		}

        public List<TPSReflector> GetReflectors(IDataSource dataSource)
        {
            // Each call builds new TPSReflector objects from the predefined entries, marked
            // system-defined and bound to the given data source, so changing the returned list or
            // its items leaves the dictionary untouched.
            return this.predefinedReflectors.Values.Select(r => new TPSReflector(r.Name, r.ConstantOffset, r.ScaleCorrection, r.Weighting, r.Condition, r.WithInclinometer) { IsSystemDefined = true, DataSource = dataSource }).ToList();
	    }

        /// <summary>
        /// Gets the translated reflector name in the client defined language.
		/// </summary>
		/// <param name="neutralName">The neutral reflector name.</param>
		public string GetTranslatedReflectorName(string neutralName)
        {
	        // The name comes back unchanged; no translation lookup takes place.
	        return neutralName;
	    }

	    /// <summary>
	    /// The culture argument is ignored and the neutral name is returned as is.
	    /// </summary>
	    public string GetTranslatedReflectorName(string neutralName, System.Globalization.CultureInfo culture)
	    {
	        return neutralName;
	    }

		/// <summary>
		///   Determines whether the specified name is predefined name.
		/// </summary>
		/// <param name="neutralName">Name of the neutral.</param>
		/// <returns>
		///   <c>true</c> if the specified neutral name is predefined; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPredefinedReflector(string neutralName)
		{
			// This always returns false, whatever the name.
			return false;
		}

		/// <summary>
		///   Determines whether the specified reflector is predefined.
		/// </summary>
		/// <param name="reflector">The reflector.</param>
		/// <returns>
		///   <c>true</c> if the specified reflector is predefined; otherwise, <c>false</c>.
		/// </returns>
		public bool IsPredefinedReflector(ITPSReflector reflector)
		{
			// This always returns false, whatever the reflector.
			return false;
		}

		/// <summary>
		///   Registers the predefined reflectors.
		/// </summary>
		/// <param name="persistenceCatalog">The persistence catalog.</param>
		public void RegisterPredefinedReflectors(IPersistenceCatalog persistenceCatalog)
		{
		}

		/// <summary>
		///   Registers the predefined reflectors.
		/// </summary>
		/// <param name="operationUnit">The operation unit.</param>
		public void RegisterPredefinedReflectors(ICatalogOperationUnit operationUnit)
		{
		}

        #region Private methods

        private static string GetPredefineFilePath()
        {
            return Path.Combine(Path.GetDirectoryName(ConfigurationManager.Instance.ExecutingAssembly.Location), "Predefined/PredefinedReflectors.xml");
        }

		#endregion
	}
}
