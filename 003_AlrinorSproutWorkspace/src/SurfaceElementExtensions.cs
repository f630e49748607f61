using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using System;

namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// Extension helpers that resolve the surface assigned to a road surface element.
   /// </summary>
   public static class SurfaceElementExtensions
   {
      /// <summary>
      /// Gets the <see cref="Surface"/> assigned to the <see cref="ISurfaceElement"/> resolved through the <see cref="IObjectReferenceResolver"/>.
      /// </summary>
      /// <param name="surfaceElement">The <see cref="ISurfaceElement"/> object.</param>
      /// <param name="resolver">The <see cref="IObjectReferenceResolver"/>.</param>
      public static Surface Surface(this ISurfaceElement surfaceElement, IObjectReferenceResolver resolver)
      {
         if (surfaceElement == null)
            throw new ArgumentNullException("surfaceElement");

         if (resolver == null)
            throw new ArgumentNullException("resolver");

         // An element with no surface identifier has no assigned surface, so null is returned.
         if (string.IsNullOrEmpty(surfaceElement.Surface))
            return null;

         var reference = ObjectReference.Create<Surface>(surfaceElement.Surface);
         // Both an unusable identifier and an unresolved reference end in null, never an
         // exception.
         if (reference == null)
            return null;

         return reference.TryGetObject<Surface>(resolver);
      }

   }
}
