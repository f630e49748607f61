namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
  using System;
  using Caliburn.Micro;
  using Alrinor.Sprout.Windows.Components.Contracts;

  /// <summary>
  /// View model for controlling the visualization and processing of the computation of a scale by distances or points.
  /// </summary>
  public sealed class ComputeScaleFlyoutViewModel : Conductor<IFlyoutItemViewModel>.Collection.OneActive, IFlyoutViewModel
  {
    /// <summary>
    /// Gets the computed scale.
    /// </summary>
    public double Scale
    {
      get
      {
        // Only the distances method yields a scale; with points active or no active item, NaN is
        // returned.
        ComputeScaleByDistancesFlyoutViewModel scaleFlyout = ActiveItem as ComputeScaleByDistancesFlyoutViewModel;

        return scaleFlyout != null ? scaleFlyout.Scale : double.NaN;
      }
    }

    /// <summary>
    /// Applies changes made in the flyout view model when the OK button is clicked.
    /// </summary>
    public void ApplyChanges()
    {
      // With no active item, OK applies nothing.
      if (ActiveItem != null)
      {
        ActiveItem.Apply();
      }
    }

    /// <summary>
    /// Called when cancel is pressed
    /// </summary>
    public void OnCancel()
    {
      // Every child gets the cancel call, not just the active one, so input typed into the
      // inactive method is discarded too.
      foreach (IFlyoutViewModel flyout in Items)
      {
        flyout.OnCancel();
      }

      // Cancelling always returns the panel to the first item, the points method, as on
      // activation.
      base.ActiveItem = Items[0];
    }

    /// <summary>
    /// Called by the OK button.
    /// <remarks>
    /// Apply gets called prior to the onOk.
    /// </remarks>
    /// </summary>
    public void OnOk()
    {
    }

    #region Commands \ callbacks

    /// <summary>
    /// Activation code.
    /// </summary>
    protected override void OnActivate()
    {
      base.OnActivate();
      // Children are rebuilt on every activation, so earlier input and the previous active item
      // never carry over.
      Items.Clear();
      Items.Add(new ComputeScaleByPointsFlyoutViewModel(this.documentContext));
      Items.Add(new ComputeScaleByDistancesFlyoutViewModel(this.documentContext));

      // The panel opens on the points method; Scale stays NaN until the distances method is
      // active.
      ActiveItem = Items[0];
    }
    #endregion

    /// <summary>
    /// The document context.
    /// </summary>
    private readonly IDocumentContext documentContext;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComputeScaleFlyoutViewModel"/> class.
    /// </summary>
    /// <param name="documentContext">The document context.</param>
    public ComputeScaleFlyoutViewModel(IDocumentContext documentContext)
    {
      if (documentContext == null)
      {
        throw new ArgumentNullException("documentContext");
      }

      this.documentContext = documentContext;
    }
  }
}
