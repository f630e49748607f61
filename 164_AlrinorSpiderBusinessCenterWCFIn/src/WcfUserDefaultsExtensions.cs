/*
 * Converts user-default settings between the WCF contract type and the core model type, as single
 * objects, as lists and as paged results. Neither single-object converter reads any property of
 * its input. Each one checks for null and then returns a newly constructed target with only its
 * constructor defaults. As a result, the list and paged forms yield one fresh default object for
 * each non-null element.
 */
using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// contains an extension method to convert an WcfUserDefaults to a UserDefaults and vice versa.
    /// </summary>
    public static class WcfUserDefaultsExtensions
    {
		/// <summary>
		/// The result depends on the input only through whether it is null. To transfer a property,
		/// add an assignment here and a matching one in ToWcfModel.
		/// </summary>
		public static Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults ToCoreModel(this WcfUserDefaults wcfModel)
        {
            if (wcfModel == null) return null;
            var coreModel=new Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults();
            return coreModel;
        }

		/// <summary>
		/// Returns a new list in input order, with null for null elements and a default core object
		/// for every other element.
		/// </summary>
		public static System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults> ToCoreModel(this System.Collections.Generic.IList<WcfUserDefaults> wcfModels)
        {
            if (wcfModels == null) return null;
            return wcfModels.Select(m => m.ToCoreModel()).ToList();
        }

		public static WcfUserDefaults ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults coreModel)
        {
            if (coreModel == null) return null;
            var wcfModel=new WcfUserDefaults();
            return wcfModel;
        }

		public static System.Collections.Generic.IList<WcfUserDefaults> ToWcfModel(this System.Collections.Generic.IList<Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults> coreModels)
        {
            if (coreModels == null) return null;
            return coreModels.Select(m => m.ToWcfModel()).ToList();
        }

		/// <summary>
		/// TotalCount is kept, and each entry becomes either a default WcfUserDefaults or null for
		/// a null entry. Entries must not be null, because Select throws on a null source.
		/// </summary>
		public static MultipleResult<WcfUserDefaults> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.UserDefaults> coreModel)
        {
            if (coreModel != null)
            {
                return new MultipleResult<WcfUserDefaults>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => m.ToWcfModel()).ToArray()
                };
            }
            return null;
        }
    }
}
