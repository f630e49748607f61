/*
 * Builds labelled item containers from object references. It drops null references, resolves a
 * metadata provider for each remaining reference, and remembers which reference each provider came
 * from. The perspective then filters and orders the providers, and each surviving provider is
 * paired with its reference and display label.
 */
namespace Alrinor.Sprout.Windows.Components
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Alrinor.Sprout.Extensions;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility.Comparer;
  using Alrinor.Sprout.Workspace;

  public static class ItemContainerFactory
  {
    public static IList<ItemContainer> CreateContainer(IPerspective perspective, IEnumerable<IObjectReference> objectReferences)
    {
      if (perspective is null)
        throw new ArgumentNullException($"The value of the argument '{nameof(perspective)}' must be not null.");

      if (objectReferences is null)
        throw new ArgumentNullException($"The value of the argument '{nameof(objectReferences)}' must be not null.");

      var references = objectReferences.WhereNotNull().ToList();
      var metadataProviders = perspective.Resolver.FindMany<IMetadataProvider>(references).ToList();

      // Fix References ...
      var index = 0;
      // The running index pairs the nth provider with the nth reference, so this needs FindMany to
      // return providers in reference order. The identity comparer keys by instance, so only the
      // same provider instance appearing twice would make ToDictionary throw.
      var lookup = metadataProviders.ToDictionary(metadataProvider => (object)metadataProvider,
                                                  metadataProvider => references[index++],
                                                  IdentityComparer.Instance);

      // Create and return ...
      return perspective.FilterAndOrderEntities(metadataProviders)
                        .Select(metadataProvider => new ItemContainer(lookup[metadataProvider], perspective.RepresentationProvider.GetRepresentation(metadataProvider).Label))
                        .ToList();
    }
  }
}
