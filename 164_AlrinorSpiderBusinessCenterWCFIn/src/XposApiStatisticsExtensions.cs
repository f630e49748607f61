/*
 * Converts API usage statistics between the WCF contract type and the core model type. The
 * statistics are a client application name and version, a redirect-support flag, four counters and
 * the last API version used. Both classes are named XposApiStatistics. Within this file the
 * unqualified name means the WCF type, and the core type is always written with its full
 * namespace. The list and paged forms apply the single converter to each element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class XposApiStatisticsExtensions
    {
        /// <summary>
        /// A null input gives null. Counters are copied as they are, so a source with
        /// RinexRequestsCount 12 and VRinexRequestsCount 5 gives exactly 12 and 5. Nothing is
        /// summed, reset or range-checked.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics ToCoreModel(this XposApiStatistics wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics();
            coreModel.ClientApplicationName=wcfModel.ClientApplicationName;
            coreModel.Version=wcfModel.Version;
            coreModel.S3RedirectSupported=wcfModel.S3RedirectSupported;
            coreModel.RinexRequestsCount=wcfModel.RinexRequestsCount;
            coreModel.VRinexRequestsCount=wcfModel.VRinexRequestsCount;
            coreModel.CoordinateComputationsCount=wcfModel.CoordinateComputationsCount;
            coreModel.CoordinateTransformationsCount=wcfModel.CoordinateTransformationsCount;
            coreModel.LastApiVersionUsed=wcfModel.LastApiVersionUsed;
            return coreModel;
        }

        /// <summary>
        /// Returns a new list of the same length and order, with null for null elements. A null
        /// list gives null.
        /// </summary>
        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics> ToCoreModel(this System.Collections.Generic.IList<XposApiStatistics> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// This mirrors ToCoreModel over the same eight properties. A new statistic must be added
        /// to both methods to survive a round trip.
        /// </summary>
        public static XposApiStatistics ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new XposApiStatistics();
            wcfModel.ClientApplicationName=coreModel.ClientApplicationName;
            wcfModel.Version=coreModel.Version;
            wcfModel.S3RedirectSupported=coreModel.S3RedirectSupported;
            wcfModel.RinexRequestsCount=coreModel.RinexRequestsCount;
            wcfModel.VRinexRequestsCount=coreModel.VRinexRequestsCount;
            wcfModel.CoordinateComputationsCount=coreModel.CoordinateComputationsCount;
            wcfModel.CoordinateTransformationsCount=coreModel.CoordinateTransformationsCount;
            wcfModel.LastApiVersionUsed=coreModel.LastApiVersionUsed;
            return wcfModel;
        }

        /// <summary>
        /// Returns a new list in input order, and a null list gives null.
        /// </summary>
        public static System.Collections.Generic.IList<XposApiStatistics> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is copied as it is, and Entries becomes a new array of converted statistics.
        /// Entries must not be null, because Select throws on a null source.
        /// </summary>
        public static MultipleResult<XposApiStatistics> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.XposApiStatistics> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<XposApiStatistics>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
