/*
 * Reads every entity of a drawing through the Teigha database, then filters them by type. The
 * library's services are created, initialized around one file read, and uninitialized even when
 * the read throws.
 */
namespace Alrinor.Sprout.Data.Oda
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Model;

    using Teigha.Core;
    using Teigha.TD;

    internal sealed partial class OdaFileReader
    {
        /// <summary>
        /// Reads the drawing's entities without storing them, keeping those of the filter's types (all
        /// when the filter is null or empty).
        /// </summary>
        private IEnumerable<IEntity> ReadEntities(OdaFileOptions options, Type[] typeFilter)
        {
            var entities = new List<IEntity>();
            using (var services = new RxSystemServicesImpl())
            {
                using (var hostAppServices = new OdaHostAppServices())
                {
                    TD_Db.odInitialize(services);
                    try
                    {
                        using (OdDbDatabase database = hostAppServices.readFile(this.FileInfo.FullName, true, false))
                        {
                            if (database != null)
                            {
                                // Each entity the database yields is collected through
                                // entities.Add; a null database leaves the list empty.
                                this.ReadDatabase(false, entities.Add, database, options);
                            }
                        }
                    }
                    finally
                    {
                        // Runs before the using blocks around it dispose the services.
                        TD_Db.odUninitialize();
                    }
                }
            }

            if (typeFilter == null || typeFilter.Length == 0)
            {
                return entities;
            }

            // IsInstanceOfType lets derived types pass a filter type, and the read order is kept.
            return entities.Where(entity => typeFilter.Any(type => type.IsInstanceOfType(entity))).ToList();
        }
    }
}
