using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using System.Windows;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// Entry point for starting and stopping the reporting part; each call forwards only to the
    /// shared report directory instance.
    /// </summary>
    public static class Assembly
    {
        /// <summary>
        /// Initializes the assembly part of the sprout framework.
        /// </summary>
        public static void Initialize()
        {
            ReportDirectory.Instance.Initialize();
        }

        /// <summary>
        /// Uninitializes the assembly part of the sprout framework.
        /// </summary>
        public static void Uninitialize()
        {
            // Tears down the same instance that Initialize set up.
            ReportDirectory.Instance.Uninitialize();
        }
    }
}
