using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Expressions
{
    /// <summary>
    /// This class provides methods for loading aggregates
    /// </summary>
    internal class AggregateFunctionFactory
    {
        /// <summary>
        /// Thread-static variable for keeping the aggregate functions loader instance
        /// </summary>
        [ThreadStatic]
        static private AggregateFunctionFactory instance;

        private List<AggregateFunctionInfo> aggregates = null;

        /// <summary>
        /// Gets the unique instance of the aggregation loader.
        /// </summary>
        public static AggregateFunctionFactory Instance
        {
            get
            {
                if (AggregateFunctionFactory.instance == null)
                {
                    AggregateFunctionFactory.instance = new AggregateFunctionFactory();
                }
                return AggregateFunctionFactory.instance;
            }
        }

        /// <summary>
        /// Private constructor for this singleton aggregation loader
        /// </summary>
        private AggregateFunctionFactory()
        {
        }

        /// <summary>
        /// Checks whether the aggregate function with name <paramref name="name"/> is known by the expression engine
        /// </summary>
        /// <param name="name">The name of the aggregate function we are searching for</param>
        /// <returns><c>true</c> if exists, <c>false</c> if not</returns>
        public bool Contains(string name)
        {
            return (null != this.Find(name));
        }

        /// <summary>
        /// Returns the information about the the aggregate function with name <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The name of the aggregate function we are searching for</param>
        /// <returns><see cref="AggregateFunctionInfo"/> information for the aggregate function</returns>
        public AggregateFunctionInfo Find(string name)
        {
            // The name comparison ignores case. Find returns the first match, or null when there
            // is none.
            return this.GetAggregates().Find(delegate(AggregateFunctionInfo info1) { return 0 == string.Compare(info1.Name, name, true); });
        }

        public List<AggregateFunctionInfo> GetAggregates()
        {
            if (this.aggregates == null)
            {
                List<AggregateFunctionInfo> list = new List<AggregateFunctionInfo>();

                // Scans every assembly loaded at the time of the first call; assemblies loaded
                // later are not seen, because the list is cached.
                new AggregateFunctionLoader(list).LoadFrom(AppDomain.CurrentDomain.GetAssemblies());

                this.aggregates = list;
            }
            return this.aggregates;
        }
    }
}
