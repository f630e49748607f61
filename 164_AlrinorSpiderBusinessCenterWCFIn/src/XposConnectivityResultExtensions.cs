/*
 * Converts connectivity results between the WCF contract type and the core model type. The two
 * types share the name XposConnectivityResult, and the core one is told apart by its full
 * namespace. Each result carries a status, which goes through that status type's own converter,
 * plus a host name and a connection id that are copied directly. The list and paged forms apply
 * the single converter to each element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class XposConnectivityResultExtensions
    {
        /// <summary>
        /// A null input gives null. ConnectedHostname and ConnectionId are copied without any
        /// check, and Status is the only value that goes through another converter.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult ToCoreModel(this XposConnectivityResult wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult();
            coreModel.Status=wcfModel.Status.ToCoreModel();
            coreModel.ConnectedHostname=wcfModel.ConnectedHostname;
            coreModel.ConnectionId=wcfModel.ConnectionId;
            return coreModel;
        }

        public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult> ToCoreModel(this System.Collections.Generic.IList<XposConnectivityResult> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

        /// <summary>
        /// This mirrors ToCoreModel over the same three properties. A field added to one model must
        /// be added here too, or it is dropped in one direction.
        /// </summary>
        public static XposConnectivityResult ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new XposConnectivityResult();
            wcfModel.Status=coreModel.Status.ToWcfModel();
            wcfModel.ConnectedHostname=coreModel.ConnectedHostname;
            wcfModel.ConnectionId=coreModel.ConnectionId;
            return wcfModel;
        }

        public static System.Collections.Generic.IList<XposConnectivityResult> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

        /// <summary>
        /// TotalCount is kept unchanged, and each entry is converted into a new array in the same
        /// order. Entries must not be null, because Select throws on a null source.
        /// </summary>
        public static MultipleResult<XposConnectivityResult> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.XposConnectivityResult> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<XposConnectivityResult>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
