/*
 * Converts an object array for AutoMapper one element at a time: each element goes through the
 * first configured type map whose source type equals its runtime type, and stays unchanged when no
 * such map exists or the mapping returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;


namespace Alrinor.Sprout.Data.InframodelXml
{
    class CollectionConverter : ITypeConverter<object[], object[]>
    {
        public object[] Convert(object[] source, object[] destination, ResolutionContext context)
        {
            // A null source array gives null, not an empty array.
            if (source == null)
            {
                return null;
            }

            var lstDts = new List<object>();
            var aryDts = source;
            for(var x = 0; x < aryDts.Length; x++)
            {
                // The lookup compares exact runtime types, so an element of a derived class finds
                // no map registered for its base class.
                var sourceValue = aryDts[x];
                // Find the internal mapper for this type...

                var typeMap = context.ConfigurationProvider.GetAllTypeMaps().FirstOrDefault(
                    a => a.SourceType == sourceValue.GetType());
            
                if (typeMap != null)
                {
                    // The element is mapped to that map's destination type with the context's own
                    // mapper.
                    var obj2 = context.Mapper.Map(sourceValue, sourceValue.GetType(), typeMap.DestinationType);
                    if (obj2 != null)
                    {
                        lstDts.Add(obj2);
                    }
                    else
                    {
                        lstDts.Add(sourceValue);
                    }
                }
                else
                {
                    lstDts.Add(sourceValue);
                }
            }
            
            // The result has the same length and order as the source.
            return lstDts.ToArray();
        }        
    }
}
