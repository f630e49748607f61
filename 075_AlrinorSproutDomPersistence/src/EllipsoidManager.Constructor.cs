/*
 * Fills the ellipsoid manager's lookup tables when it is constructed. Predefined ellipsoids from
 * the XML file are keyed by neutral name, then the entities from GetEllipsoids are keyed by name.
 * A lazily built map then holds one entry per distinct ellipsoid.
 */
using Alrinor.Sprout.Dom.CoordinateSystems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Persistence
{
    public sealed partial class EllipsoidManager
    {
        /// <summary>
        /// Reads the predefined ellipsoids from Ellipsoids.xml, where the configured folders hold
        /// one. No file, or a file that can't be read (logged), gives no predefined ellipsoids.
        /// </summary>
        private EllipsoidManager()
        {
            // Assigned first, so the table is empty rather than null when the file is missing,
            // unreadable or has no list.
            this.predefinedEllipsoids = new Dictionary<string, PredefinedEllipsoid>();
            var fileName = GetPredefinedFullFileName(@"Ellipsoids.xml");
            if (fileName != null)
            {
                try
                {
                    var items = ReadAndValidate(fileName)?.Ellipsoids?.PredefinedEllipsoid;
                    if (items != null)
                    {
                        // ToDictionary throws on a duplicate neutral name; the catch below logs it
                        // and leaves the empty table.
                        this.predefinedEllipsoids = items.ToDictionary(e => e.NeutralName.Name);
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "The predefined ellipsoids file '{0}' could not be read.", fileName);
                }
            }

            // This runs outside the try, so duplicate names here throw out of the constructor.
            this.predefinedEntities = this.GetEllipsoids().ToDictionary(e => e.Name);
            // EllipsoidComparer groups equal ellipsoids and keeps the first entity of each group;
            // the map is built on the first read of Value.
            this.ellipsoids = new Lazy<Dictionary<IEllipsoid, Ellipsoid>>(() => this.predefinedEntities.Values
                .GroupBy(e => (IEllipsoid)e, EllipsoidComparer.Instance)
                .ToDictionary(g => g.Key, g => g.First(), EllipsoidComparer.Instance));
        }
    }
}
