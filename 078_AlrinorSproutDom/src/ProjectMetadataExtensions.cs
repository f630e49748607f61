using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Extensions for IMetadata
    /// </summary>
    public static class ProjectMetadataExtensions
    {
        /// <summary>
        /// Registers the project's ephemeral leap seconds and adds the
        /// known leap seconds that are more recent than the project's
        /// ones to the project metadata.
        /// </summary>
        /// <param name="projectMetadata">Project metadata</param>
        /// <returns>Returns true if changes are needed to be
        /// written to the .sproj file, otherwise returns false.</returns>
        public static bool UpdateEphemeralLeapSeconds(this IProjectMetadata projectMetadata)
        {
            if (projectMetadata == null)
            {
                throw new ArgumentNullException(nameof(projectMetadata));
            }

            // With no table in the project, an empty dictionary is created only if there is
            // something to copy and the project can be written.
            if (projectMetadata.EphemeralLeapSeconds == null)
            {
                if (!GPSTime.EphemeralLeapSeconds.Any())
                {
                    return false;
                }

                if (projectMetadata.IsReadOnly())
                {
                    return false;
                }

                // copy current data to the project file
                projectMetadata.EphemeralLeapSeconds = new Dictionary<double, double>();
            }
            else
            {
                // ToList snapshots the project table before each entry is offered to the global
                // GPSTime table.
                foreach (var kv in projectMetadata.EphemeralLeapSeconds.ToList())
                {
                    GPSTime.TryAddLeapSeconds(kv.Key, kv.Value);
                }

                // Project values are still registered with GPSTime even when the project is
                // read-only; only writing is skipped.
                if (projectMetadata.IsReadOnly())
                {
                    return false;
                }
            }

            bool writingNeeded = false;
            // Starting at (0, 0) means every known entry with positive key and value counts as
            // newer for an empty project table.
            KeyValuePair<double, double> mostRecentLeapSeconds = new KeyValuePair<double, double>(0, 0);
            foreach (var kv in projectMetadata.EphemeralLeapSeconds.ToList())
            {
                if (kv.Key > mostRecentLeapSeconds.Key)
                {
                    mostRecentLeapSeconds = kv;
                }
            }

            // Add new leap seconds to project file.
            foreach (var kv in GPSTime.EphemeralLeapSeconds.Where(kv => kv.Key > mostRecentLeapSeconds.Key && kv.Value > mostRecentLeapSeconds.Value).ToList())
            {
                projectMetadata.EphemeralLeapSeconds.Add(kv.Key, kv.Value);
                writingNeeded = true;
            }

            return writingNeeded;
        }
    }
}
