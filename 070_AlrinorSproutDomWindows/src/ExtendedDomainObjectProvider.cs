/*
 * Gives a domain view model lazily built access to its extended domain object. On first read,
 * Extended builds a Lazy from the factory set on this provider, or else from the factory in the
 * view model's BoxingContext. CreateExtended and PrepareExtended take a perspective and, if the
 * BoxingContext has no factory yet, install one that builds from that perspective. Replacing the
 * factory drops the cached object and raises a change notification for Extended on the view model.
 */
using System;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Dom.Windows;

internal sealed class ExtendedDomainObjectProvider : IContainsExtendedDomainObject
  {
    /// <summary>
    /// Held as object, so each use casts back to DomainViewModelBase; the constructor ensures it is
    /// non-null.
    /// </summary>
    private readonly object domainViewModelBase;

    /// <summary>
    /// Null until first read, or until a factory or perspective is supplied; once evaluated, the
    /// Lazy keeps returning the same object until this field is replaced.
    /// </summary>
    private Lazy<Extended.ExtendedDomainObject> extendedDomainObject;
    private Func<Extended.ExtendedDomainObject> extendedDomainObjectFactory;

    #region Construction

    internal ExtendedDomainObjectProvider( DomainViewModelBase domainViewModelBase )
    {
      this.domainViewModelBase = domainViewModelBase ?? throw new ArgumentNullException( "domainViewModelBase" );
    }

    #endregion

    #region Implementation of the IContainsExtendedDomainObject interface

    public Extended.ExtendedDomainObject Extended {
      get {
        // If neither this provider nor the BoxingContext has a factory, this first read throws
        // InvalidOperationException from the single-argument static overload.
        if( extendedDomainObject == null ) {
          CreateExtendedDomainObject();
        }

        return extendedDomainObject.Value;
      }
    }

    public Func<Extended.ExtendedDomainObject> ExtendedDomainObjectFactory
    {
      get { return extendedDomainObjectFactory; }
      set {
        extendedDomainObject = null;

        extendedDomainObjectFactory = value;
        // The lambda reads the field when it is first evaluated, and the result is then cached
        // until the factory is set again.
        extendedDomainObject = new Lazy<Extended.ExtendedDomainObject>( () => extendedDomainObjectFactory() );

        ((DomainViewModelBase)domainViewModelBase).NotifyOfPropertyChange( "Extended" );
      }
    }

    public T CreateExtended<T>( IPerspective perspective )
      where T : Extended.ExtendedDomainObject
    {
      // With no Lazy yet, PrepareExtended builds one tied to this perspective; an existing Lazy is
      // kept, and only a missing BoxingContext factory is filled in.
      if (extendedDomainObject == null)
      {
        PrepareExtended(perspective);
      }
      else if (((DomainViewModelBase)domainViewModelBase).BoxingContext.ExtendedDomainObjectFactory == null)
      {
        ((DomainViewModelBase)domainViewModelBase).BoxingContext.ExtendedDomainObjectFactory = metadataProvider => ExtendedDomainObject.Create(metadataProvider, perspective);
      }

      // The cast throws InvalidCastException when the built object is not a T.
      return (T)Extended;
    }

    public void PrepareExtended(IPerspective perspective)
    {
      extendedDomainObject = CreateExtendedDomainObject(domainViewModelBase, perspective);
    }

    #endregion

    #region Auxilliary methods

    internal static Lazy<Extended.ExtendedDomainObject> CreateExtendedDomainObject(
      object domainViewModelBase,
      object perspective )
    {
      var viewModel = (DomainViewModelBase)domainViewModelBase;
      var typedPerspective = (IPerspective)perspective;

      if( viewModel.BoxingContext.ExtendedDomainObjectFactory == null ) {
        viewModel.BoxingContext.ExtendedDomainObjectFactory = metadataProvider =>
          ExtendedDomainObject.Create( metadataProvider, typedPerspective );
      }

      var containsExtendedDomainObject = (object)viewModel as IContainsExtendedDomainObject;

      // A factory exposed by the view model itself takes precedence over building from the
      // perspective.
      if( containsExtendedDomainObject?.ExtendedDomainObjectFactory != null )
        return new Lazy<Extended.ExtendedDomainObject>( () =>
          containsExtendedDomainObject.ExtendedDomainObjectFactory() );

      return new Lazy<Extended.ExtendedDomainObject>( () =>
        (Extended.ExtendedDomainObject)ExtendedDomainObject.Create( (IMetadataProvider)viewModel, typedPerspective ) );
    }

    internal static Lazy<Extended.ExtendedDomainObject> CreateExtendedDomainObject( object domainViewModelBase )
    {
      var viewModel = (DomainViewModelBase)domainViewModelBase;

      if( viewModel.BoxingContext.ExtendedDomainObjectFactory == null ) {
        throw new InvalidOperationException( "No ExtendedDomainObjectFactory available" );
      }

      return new Lazy<Extended.ExtendedDomainObject>(
        () => (Extended.ExtendedDomainObject)viewModel.BoxingContext.ExtendedDomainObjectFactory( (IMetadataProvider)viewModel ) );
    }

    #endregion

    #region Implementation

    private void CreateExtendedDomainObject()
    {
      extendedDomainObject = extendedDomainObjectFactory != null
        ? new Lazy<Extended.ExtendedDomainObject>( () => extendedDomainObjectFactory() )
        : CreateExtendedDomainObject( domainViewModelBase );
    }

    #endregion
  }
