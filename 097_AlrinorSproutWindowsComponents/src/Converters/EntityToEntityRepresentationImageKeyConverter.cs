/*
 * Maps a bound entity, or a collection of entities, to the image key of its representation. A
 * single entity gives one key, a collection gives a sequence of keys, and anything else gives
 * null.
 */
using System.Globalization;
using System.Windows.Data;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Converters
{
   public sealed class EntityToEntityRepresentationImageKeyConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         IEntity singleEntity;
         IEnumerable multipleEntities;

         singleEntity = value as IEntity;
         if (singleEntity != null)
         {
            return singleEntity.Representation().ImageKey;
         }

         multipleEntities = value as IEnumerable;
         if (multipleEntities != null)
         {
            // Items that are not entities are skipped, so a mixed collection still yields keys,
            // and one with no entities at all falls through to null.
            List<IEntity> entities = multipleEntities.OfType<IEntity>().ToList();

            if (entities.Count > 0)
            {
               // Select is deferred, so Representation() runs only when the binding target
               // enumerates the result.
               return entities.Select(e => e.Representation().ImageKey);
            }
         }

         return null;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }
   }
}
