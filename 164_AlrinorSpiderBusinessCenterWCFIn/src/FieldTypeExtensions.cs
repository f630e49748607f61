using System.Linq;

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    /// <summary>
    /// Extensions for converting between the core and WCF FieldType models.
    /// </summary>
    public static class FieldTypeExtensions
    {
        /// <summary>
        /// Converts a WCF model to a core model.
        /// </summary>
        /// <param name="wcfModel">The wcf model.</param>
        /// <returns>The core model.</returns>
        public static BusinessCenter.Core.Model.FieldType ToCoreModel(this FieldType wcfModel)
        {
            // The numeric value is kept, not the member name.
            return (BusinessCenter.Core.Model.FieldType)wcfModel;
        }

        /// <summary>
        /// Converts a collection of WCF models to a collection of core models.
        /// </summary>
        /// <param name="wcfModels">The wcf models.</param>
        /// <returns>The core models.</returns>
        public static System.Collections.Generic.IList<BusinessCenter.Core.Model.FieldType> ToCoreModel(this System.Collections.Generic.IList<FieldType> wcfModels)
        {
            if (wcfModels == null)
            {
                return null;
            }

            // Null list gives null; otherwise each element goes through the implicit conversion,
            // in order.
            return wcfModels.Select(m => m.ToCoreModel()).ToList<BusinessCenter.Core.Model.FieldType>();
        }

        /// <summary>
        /// Converts a core model to a WCF model.
        /// </summary>
        /// <param name="coreModel">The core model.</param>
        /// <returns>The WCF model.</returns>
        public static FieldType ToWcfModel(this BusinessCenter.Core.Model.FieldType coreModel)
        {
            return (FieldType)coreModel;
        }

        /// <summary>
        /// Converts a collection of core models to a collection of WCF models.
        /// </summary>
        /// <param name="coreModels">The core models.</param>
        /// <returns>The WCF models.</returns>
        public static System.Collections.Generic.IList<FieldType> ToWcfModel(this System.Collections.Generic.IList<BusinessCenter.Core.Model.FieldType> coreModels)
        {
            if (coreModels == null)
            {
                return null;
            }

            return coreModels.Select(m => m.ToWcfModel()).ToList<FieldType>();
        }
    }
}
