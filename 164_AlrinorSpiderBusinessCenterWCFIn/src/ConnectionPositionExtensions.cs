using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.Core.Model;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Defines Connection position extensions
    /// </summary>
    public static class ConnectionPositionExtensions
    {
        /// <summary>
        /// Converts WCF connection position to core model
        /// </summary>
        /// <param name="wcfModel">The WCF connection position</param>
        /// <returns>The core model connection position</returns>
        public static BusinessCenter.Core.Model.ConnectionPosition ToCoreModel(this ConnectionPosition wcfModel)
        {
            // A null position maps to null, so a connection without a position keeps an empty
            // Position after conversion.
            if (wcfModel == null)
            {
                return null;
            }

            // Lat, Lon and Height are copied unchanged. No unit or range conversion happens here,
            // so both models must use the same units.
            BusinessCenter.Core.Model.ConnectionPosition coreModel = new BusinessCenter.Core.Model.ConnectionPosition
            {
                Lat = wcfModel.Lat,
                Lon = wcfModel.Lon,
                Height = wcfModel.Height
            };

            return coreModel;
        }

        /// <summary>
        /// Converts list of WCF connection positions to core model
        /// </summary>
        /// <param name="wcfModels">List of WCF connection positions</param>
        /// <returns>The list of core model connection positions</returns>
        public static IList<BusinessCenter.Core.Model.ConnectionPosition> ToCoreModel(this IList<ConnectionPosition> wcfModels)
        {
            // A null list stays null and an empty list gives an empty list. A null item becomes a
            // null entry at the same index.
            if (wcfModels == null)
            {
                return null;
            }

            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// Convert core model to WCF connection position.
        /// </summary>
        /// <param name="coreModel">The core model connection position</param>
        /// <returns>The WCF connection position</returns>
        public static ConnectionPosition ToWcfModel(this BusinessCenter.Core.Model.ConnectionPosition coreModel)
        {
            // Mirrors ToCoreModel: a null core position gives null.
            if (coreModel == null)
            {
                return null;
            }

            // The same three fields as ToCoreModel in the other direction. Keep both in step so a
            // round trip keeps all coordinates.
            ConnectionPosition wcfModel = new ConnectionPosition
            {
                Lat = coreModel.Lat,
                Lon = coreModel.Lon,
                Height = coreModel.Height
            };

            return wcfModel;
        }

        /// <summary>
        /// Converts list of core model connection positions to WCF model.
        /// </summary>
        /// <param name="coreModels">List of core model connection positions</param>
        /// <returns>The list of WCF connection positions</returns>
        public static IList<ConnectionPosition> ToWcfModel(this IList<BusinessCenter.Core.Model.ConnectionPosition> coreModels)
        {
            // A null list stays null. Order and count are kept, and null items stay null.
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// Converts multiple results of core model connection positions to WCF model.
        /// </summary>
        /// <param name="coreModel">Multiple results of core model connection positions</param>
        /// <returns>The multiple results of WCF connection positions</returns>
        public static MultipleResult<ConnectionPosition> ToWcfModel(this BusinessCenter.Core.Model.MultipleResult<BusinessCenter.Core.Model.ConnectionPosition> coreModel)
        {
            // TotalCount is passed through unchanged and is not recomputed from the number of
            // converted entries.
            if (coreModel != null)
            {
                return new MultipleResult<ConnectionPosition>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }

            return null;
        }
    }
}
