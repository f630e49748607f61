/*
 * Converts Region between the service contract and the core model in both directions, for one
 * object, a list or a MultipleResult page. Besides copying plain fields, the single-object
 * converters pass RegionType, Products and PolygonStatus to their own ToCoreModel or ToWcfModel
 * extensions. A Region conversion therefore fans out into the converters of those types.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core; //Unused

namespace Alrinor.Spider.BusinessCenter.WCFInterfaces
{
    public static class RegionExtensions
    {
        #region To CoreModel extensions

        /// <summary>
        /// Returns null for a null input; otherwise builds a new core Region field by field.
        /// </summary>
        public static Alrinor.Spider.BusinessCenter.Core.Model.Region ToCoreModel(this Region wcfModel)
        {
            if(wcfModel is null)
            {
                return null;
            }

            Alrinor.Spider.BusinessCenter.Core.Model.Region m = new Alrinor.Spider.BusinessCenter.Core.Model.Region();
            
            m.Id  = wcfModel.Id;
            m.Name  = wcfModel.Name;
            m.Description  = wcfModel.Description;
            m.FileName  = wcfModel.FileName;
            // RegionType goes through the direct cast in RegionTypeExtensions, so its value is
            // carried over without being checked.
            m.RegionType  = wcfModel.RegionType.ToCoreModel();
            m.Iso2Code  = wcfModel.Iso2Code;
            m.Products  = wcfModel.Products.ToCoreModel();
            m.PolygonStatus  = wcfModel.PolygonStatus.ToCoreModel();
            // WcfGeography is assigned as is, with no conversion, in both directions.
            m.WcfGeography  = wcfModel.WcfGeography;
            
            return m;
        }

        public static IList<Alrinor.Spider.BusinessCenter.Core.Model.Region> ToCoreModel(this IList<Region> wcfModels)
        {
            if(wcfModels == null)
            {
                return null;
            }
            else
            {
                return wcfModels.Select(m => ToCoreModel(m)).ToList();
            }
        }

        #endregion

        #region To WcfModel extensions

        /// <summary>
        /// Mirrors ToCoreModel: the same nine members in the same order, with the three nested
        /// members converted by their ToWcfModel extensions.
        /// </summary>
        public static Region ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.Region coreModel)
        {
            if(coreModel is null)
            {
                return null;
            }

            Region m = new Region();
            
            m.Id  = coreModel.Id;
            m.Name  = coreModel.Name;
            m.Description  = coreModel.Description;
            m.FileName  = coreModel.FileName;
            m.RegionType  = coreModel.RegionType.ToWcfModel();
            m.Iso2Code  = coreModel.Iso2Code;
            m.Products  = coreModel.Products.ToWcfModel();
            m.PolygonStatus  = coreModel.PolygonStatus.ToWcfModel();
            m.WcfGeography  = coreModel.WcfGeography;
            
            return m;
        }

        public static IList<Region> ToWcfModel(this IList<Alrinor.Spider.BusinessCenter.Core.Model.Region> coreModels)
        {
            if(coreModels == null)
            {
                return null;
            }
            else
            {
                return coreModels.Select(m => ToWcfModel(m)).ToList();
            }
        }

        /// <summary>
        /// The total is copied rather than derived from Entries, and each entry becomes a wcf
        /// Region in an array. Entries must be non-null, because Select throws
        /// ArgumentNullException on null.
        /// </summary>
        public static MultipleResult<Region> ToWcfModel(this Alrinor.Spider.BusinessCenter.Core.Model.MultipleResult<Alrinor.Spider.BusinessCenter.Core.Model.Region> coreModel)
        {
            if(!(coreModel is null))
            {
                return new MultipleResult<Region>
                {
                    TotalCount = coreModel.TotalCount,
                    Entries = coreModel.Entries.Select(m => ToWcfModel(m)).ToArray()
                };
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
