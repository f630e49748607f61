namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using System;
  using System.Windows;

  using Caliburn.Micro;

  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Windows.Controls;

  /// <summary>
  ///   Base class for property grid flyouts.
  /// </summary>
  internal abstract class PropertyGridFlyout
  {
    #region Fields

    /// <summary>
    ///   Encapsulates the flyout instance.
    /// </summary>
    private readonly EnhancedFlyout enhancedFlyout;

    /// <summary>
    /// Set once in the constructor and never changed, so it may be null when the caller passes
    /// null.
    /// </summary>
    private string id;

    /// <summary>
    /// Replaced by every call to Bind, so it always holds the view model most recently bound to the
    /// flyout.
    /// </summary>
    private PropertyChangedBase viewModel;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    ///   Protected c'tor to bind to a flyout with an auto generated ViewModel for properties.
    /// </summary>
    /// <param name="flyout"> 
    ///   Not null. Flyout to be controlled.
    /// </param>
    /// <param name="id"> 
    ///   Identifier for this instance.
    /// </param>
    /// <param name="viewModel"> 
    ///   The view model.
    /// </param>
    /// <exception cref="ArgumentNullException">
    ///   Thrown in case <paramref name="flyout" /> is null.
    /// </exception>
    protected PropertyGridFlyout(EnhancedFlyout flyout, string id, PropertyChangedBase viewModel)
    {
      // Only the flyout is checked; a null id or view model is stored unchanged.
      if (flyout == null)
      {
        throw new ArgumentNullException(Properties.Resources.PropertyGridFlyout_CTor_FlyoutNull);
      }

      this.enhancedFlyout = flyout;
      this.Id = id;
      this.ViewModel = viewModel;
    }

    #endregion

    #region Public Properties

    /// <summary>
    ///   Flyout open state.
    /// </summary>
    public bool FlyoutIsOpen
    {
      get
      {
        return this.enhancedFlyout.IsOpen;
      }

      set
      {
        // Because of several NullReferenceExceptions (VERSION_2 #384), the
        // content is now bound in property setter
        if (this.enhancedFlyout.Content == null)
        {
          // First opening: the flyout has no content yet, so the view model is bound here and its
          // layout updated before the flyout opens.
          this.Bind(this.ViewModel);
          this.enhancedFlyout.UpdateLayout();
          // Opening is queued on the UI thread so it runs after the binding and layout above have
          // been processed.
          Execute.BeginOnUIThread(
            () =>
              {
                bool value1 = value;
                this.enhancedFlyout.IsOpen = value1;
              });
        }
        else
        {
          // Content already exists, so the open state is applied at once with no rebinding.
          this.enhancedFlyout.IsOpen = value;
        }
      }
    }

    /// <summary>
    ///   The target to attach to. In fact this is the same as the DOM object's one, this might change.
    /// </summary>
    public UIElement FlyoutPlacementTarget
    {
      get
      {
        return this.enhancedFlyout.PlacementTarget;
      }

      set
      {
        this.enhancedFlyout.PlacementTarget = value;
      }
    }

    /// <summary>
    ///   Gets the id.
    /// </summary>
    public string Id
    {
      get
      {
        return this.id;
      }
      private set
      {
        this.id = value;
      }
    }

    /// <summary>
    ///   Gets the view model.
    /// </summary>
    public PropertyChangedBase ViewModel
    {
      get
      {
        return this.viewModel;
      }

      internal set
      {
        this.viewModel = value;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    ///   Bind the UI to the given <paramref name="viewModel" />.
    /// </summary>
    /// <param name="viewModel"> The designated instance of the property's view model. </param>
    public void Bind(PropertyChangedBase viewModel)
    {
      // The view model is stored before the flyout is bound, so ViewModel already returns the new
      // instance while the flyout binds.
      this.ViewModel = viewModel;
      this.enhancedFlyout.Bind(viewModel);
    }

    #endregion
  }
}
