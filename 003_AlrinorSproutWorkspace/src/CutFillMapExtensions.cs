using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Extension helpers that resolve the surfaces a cut/fill comparison points at.
   /// </summary>
   public static class CutFillMapExtensions
   {
      /// <summary>
      /// Gets the all referenced surfaces of <paramref name="cutFillMap"/>.
      /// </summary>
      /// <param name="cutFillMap">The <see cref="ICutFillMap"/>.</param>
      /// <param name="perspective">The <see cref="IPerspective"/>.</param>
      /// <returns>The referenced surfaces.</returns>
      public static List<ISurface> Surfaces(this ICutFillMap cutFillMap, IPerspective perspective)
      {
         // The exception names "cutMap", not the parameter's actual name, so callers matching on
         // ParamName see "cutMap".
         if (cutFillMap == null)
            throw new ArgumentNullException("cutMap");

         if (perspective == null)
            throw new ArgumentNullException("perspective");

         // The perspective's query cache serves as the resolver that turns surface identifiers
         // into objects.
         return cutFillMap.Surfaces(perspective.QueryCache, perspective.Catalog);
      }

      /// <summary>
      /// Gets the all referenced surfaces of <paramref name="cutFillMap"/>.
      /// </summary>
      /// <param name="cutFillMap">The <see cref="ICutFillMap"/>.</param>
      /// <param name="resolver">The <see cref="IObjectReferenceResolver"/>.</param>
      /// <param name="catalog">The <see cref="IPersistenceCatalog"/> used to create <see cref="IObjectReference"/>.</param>
      /// <returns>The referenced surfaces.</returns>
      public static List<ISurface> Surfaces(this ICutFillMap cutFillMap, IObjectReferenceResolver resolver, IPersistenceCatalog catalog)
      {
         // Same "cutMap" parameter name as the overload above.
         if (cutFillMap == null)
            throw new ArgumentNullException("cutMap");

         if (resolver == null)
            throw new ArgumentNullException("resolver");

         if (catalog == null)
            throw new ArgumentNullException("catalog");

         // Holds at most two entries, reference first and target second; an empty or unresolvable
         // identifier is skipped, so the list can be shorter or empty.
         var result = new List<ISurface>();
         result.AddIfNotNull(GetSurface(cutFillMap.ReferenceSurface, resolver));
         // When both sides name the same surface, that surface appears twice.
         result.AddIfNotNull(GetSurface(cutFillMap.TargetSurface, resolver));

         return result;
      }

      /// <summary>
      /// Gets the surface referenced by <paramref name="id"/>.
      /// </summary>
      /// <param name="id">The relationship identfier to a <see cref="ISurface"/>.</param>
      /// <param name="resolver">The <see cref="IObjectReferenceResolver"/>.</param>
      /// <returns>Gets the <see cref="ISurface"/> or null if not found in document.</returns>
      private static ISurface GetSurface(object id, object resolver)
      {
         // For the given relationip identifier
         if (string.IsNullOrEmpty(id as string))
            return null;

         // Try creating an object reference
         var reference = ObjectReference.Create<Surface>((string)id);

         // A null reference means the identifier could not form a surface reference, which is
         // treated the same as a missing surface.
         if (reference == null)
            return null;

         // A surface that cannot be found in the document yields null rather than an exception.
         return reference.TryGetObject<ISurface>((IObjectReferenceResolver)resolver);
      }
   }
}
