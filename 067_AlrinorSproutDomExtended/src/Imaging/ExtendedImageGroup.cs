/*
 * Wraps an image group for one perspective and supplies a single validation rule on its name. The
 * name must not be empty. It must also not match the name of any other image group in the
 * perspective's query cache, ignoring case under the invariant culture. The set of other names and
 * the acquisition kind are each computed once, on first use, and then reused, so later changes to
 * the cache are not seen by this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Dom.Extended.Imaging
{
  using ComponentModel.Validation;
  using Model;
  using Sprout.Dom.Imaging;
  using Utility;
  using Workspace;

  public sealed class ExtendedImageGroup : ExtendedDomainObject, IValidationRuleProvider
  {
    public ExtendedImageGroup( IImageGroup imageGroup, IPerspective perspective ) : base( perspective )
    {
      this.imageGroup = imageGroup ?? throw new ArgumentNullException( nameof( imageGroup ) );

      // IsIdentical leaves the group itself out, so its own name never counts as a duplicate. For
      // example, with other names "North" and "south", the name "SOUTH" fails.
      existingImageGroupNames = new Lazy<HashSet<string>>( () => Perspective.QueryCache.ImageGroups
                                                                           .Where( a => !imageGroup.IsIdentical( a ) )
                                                                           .Select( a => a.Name )
                                                                           .ToHashSet( StringComparer.InvariantCultureIgnoreCase ) );

      acquisitionKind = new Lazy<AcquisitionKind>( () => imageGroup.AcquisitionKind() );

      TrySetValidationAggregator( this.imageGroup );
    }

    public AcquisitionKind AcquisitionKind => acquisitionKind.Value;

    IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
    {
      // The rule is bound to the Name property of the wrapped group, reached through the
      // imageGroup field.
      var targetPath = new ValidationTargetPath( ObjectPath.Create<ExtendedImageGroup, IImageGroup>( a => a.imageGroup ) );
      targetPath.AddProperty( nameof( IImageGroup.Name ) );

      yield return new ValidationRuleContainer( this,
                                                ValidateName,
                                                targetPath );
    }

    private bool IsNameUnique()
    {
      // Without a query cache no comparison is possible, so only the empty-name check applies.
      if (Perspective?.QueryCache == null)
      {
        return true;
      }

      if (existingImageGroupNames == null)
      {
        return true;
      }

      return !existingImageGroupNames.Value.Contains( imageGroup.Name );
    }

    private string ValidateName()
    {
      if (string.IsNullOrEmpty( imageGroup.Name ) || !IsNameUnique())
      {
        return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
      }

      // An empty message means the name passed.
      return string.Empty;
    }

    private readonly Lazy<AcquisitionKind>       acquisitionKind;
    private readonly Lazy<HashSet<string>>       existingImageGroupNames;
    private readonly IImageGroup imageGroup;
  }
}
