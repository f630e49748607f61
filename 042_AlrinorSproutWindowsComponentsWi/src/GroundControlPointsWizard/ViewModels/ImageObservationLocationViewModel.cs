using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Math;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Wizards.ViewModels;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard.ViewModels
{
  /// <summary>
  /// An observed image position.
  /// </summary>
  /// <remarks>Provides support for moving an observation position and using an observation 
  /// position as tie point, ground control point or verification point.</remarks>
  public sealed class ImageObservationLocationViewModel : PropertyChangedBase
  {
    #region private fields
    private readonly bool canForwardModifications;
    private double centerX;
    private double centerY;
    private ICommand doNotUseCommand;
    private EventHandler<EventArgs> removePosition;
    private ICommand removeCommand;
    private ICommand useAsGroundControlPointCommand;
    private ICommand useVerificationGroundControlPointCommand;
    private double pixelX;
    private double pixelY;
    private double x;
    private double y;
    private readonly ImageObservationGridViewModel imageObservationGridViewModel;
    #endregion
    #region construction
    /// <summary>
    /// Initializes a new instance of the <see cref="ImageObservationLocationViewModel"/> class.
    /// </summary>
    /// <param name="imageObservationGridViewModel">The image matching observation grid view model.</param>
    /// <param name="canForwardModifications">If set to <c>true</c> modifications will be forwarded to the image matching observation grid.</param>
    internal ImageObservationLocationViewModel(ImageObservationGridViewModel imageObservationGridViewModel, bool canForwardModifications)
    {
      // The grid view model is required. Every property and command reads from it, and the
      // constructor subscribes to its PropertyChanged.
      if (imageObservationGridViewModel == null)
      {
        throw new ArgumentNullException("imageObservationGridViewModel"); // $NON-NLS-1
      }

      this.imageObservationGridViewModel = imageObservationGridViewModel;
      this.canForwardModifications = canForwardModifications;

      // The empty handler means removePosition is never null, so Remove can raise it without a
      // null check. Removing subscribers through the accessor never drops this handler.
      removePosition += (sender, e) => { };

      // The grid view model keeps a reference to this instance through this handler, so this
      // instance lives at least as long as the grid view model does.
      this.imageObservationGridViewModel.PropertyChanged += this.OnImageObservationGridViewModelPropertyChanged;
    }
    #endregion

    #region internal events
    /// <summary>
    /// Occurs when this position is supposed to be removed.
    /// </summary>
    internal event EventHandler<EventArgs> RemovePosition
    {
      add
      {
        // This is a lock-free update. If another thread replaced removePosition between the read
        // and CompareExchange, the exchange returns that newer delegate and the loop retries the
        // combine on it, so no concurrent subscription is lost.
        var previous = removePosition;
        EventHandler<EventArgs> result;

        do
        {
          result = previous;
          var updated = (EventHandler<EventArgs>)Delegate.Combine(result, value);
          previous = System.Threading.Interlocked.CompareExchange(ref removePosition, updated, result);
        } while (previous != result);
      }

      remove
      {
        // Same retry loop as in add. Delegate.Remove leaves the delegate unchanged when value is
        // not part of it.
        var previous = removePosition;
        EventHandler<EventArgs> result;
        do
        {
          result = previous;
          var updated = (EventHandler<EventArgs>)Delegate.Remove(result, value);
          previous = System.Threading.Interlocked.CompareExchange(ref removePosition, updated, result);
        } while (previous != result);
      }
    }
    #endregion

    #region public properties
    /// <summary>
    /// Gets a value indicating whether this position can perform a "Do not Use" operation.
    /// </summary>
    public bool CanDoNotUse
    {
      get
      {
        return !(this.ImageObservationGridViewModel.SelectedGroundControlPointKind == GroundControlPointKind.None);
      }
    }

    /// <summary>
    /// Gets a value indicating whether modifications will be forwarded to the image matching observation grid.
    /// </summary>
    public bool CanForwardModifications
    {
      get
      {
        return this.canForwardModifications;
      }
    }

    /// <summary>
    /// Gets a value indicating whether this position can perform a "Use as Ground Control Point" operation.
    /// </summary>
    public bool CanUseAsGroundControlPoint
    {
      get
      {
        return (this.ImageObservationGridViewModel.SelectedGroundControlPointKind
                != GroundControlPointKind.GroundControlPoint);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this position can perform a "Use as Verification Ground Control Point" operation.
    /// </summary>
    public bool CanUseAsVerificationGroundControlPoint
    {
      get
      {
        return !(this.ImageObservationGridViewModel.SelectedGroundControlPointKind
                 == GroundControlPointKind.VerificationGroundControlPoint);
      }
    }

    /// <summary>
    /// Gets or sets the X-Coordinate of the Center.
    /// </summary>
    /// <value>The X-Coordinate of the center.</value>
    public double CenterX
    {
      get
      {
        return this.centerX;
      }

      set
      {
        // Values within MathPrecision tolerance count as unchanged, so no notification is raised
        // for them.
        if (MathPrecision.AlmostEqual(this.centerX, value))
        {
          return;
        }

        this.centerX = value;
        this.NotifyOfPropertyChange("CenterX"); // $NON-NLS-1
      }
    }

    /// <summary>
    /// Gets or sets the Y-Coordinate of the Center.
    /// </summary>
    /// <value>The Y-Coordinate of the center.</value>
    public double CenterY
    {
      get
      {
        return this.centerY;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.centerY, value))
        {
          return;
        }

        this.centerY = value;
        this.NotifyOfPropertyChange("CenterY"); // $NON-NLS-1
      }
    }

    /// <summary>
    /// Gets a command used for performing a "Do not Use" operation.
    /// </summary>
    public ICommand DoNotUseCommand
    {
      get
      {
        if (this.doNotUseCommand == null)
        {
          // Each command is created on first access and then reused, so bindings always get the
          // same instance.
          this.doNotUseCommand = new DelegateCommand(o => this.Use(GroundControlPointKind.None));
        }

        return this.doNotUseCommand;
      }
    }

    /// <summary>
    /// Gets the image matching observation.
    /// </summary>
    /// <value>The image matching observation.</value>
    public string Id
    {
      get
      {
        return this.ImageObservationGridViewModel.Id;
      }
    }

    /// <summary>
    /// Gets the image key.
    /// </summary>
    /// <value>The image key.</value>
    public string ImageKey
    {
      get
      {
        if (!this.CanForwardModifications)
        {
          // When modifications are not forwarded, a placeholder is shown instead of the grid's
          // image key.
          return "-";
        }
        
        return this.ImageObservationGridViewModel.ImageKey;
      }
    }

    /// <summary>
    /// Gets the observed point label.
    /// </summary>
    public string Label
    {
      get
      {
        return this.ImageObservationGridViewModel.PointId;
      }
    }

    /// <summary>
    /// Gets or sets the X-Pixel coordinate.
    /// </summary>
    /// <value>The X-Pixel coordinate.</value>
    public double PixelX
    {
      get
      {
        return this.pixelX;
      }

      set
      {
        // Values within tolerance are neither stored nor forwarded to the grid view model.
        if (MathPrecision.AlmostEqual(this.pixelX, value))
        {
          return;
        }

        this.pixelX = value;

        // The local value is always stored. The grid view model receives it only when forwarding
        // is enabled.
        if (this.CanForwardModifications)
        {
          this.ImageObservationGridViewModel.PixelX = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the Y-Pixel coordinate.
    /// </summary>
    /// <value>The Y-Pixel coordinate.</value>
    public double PixelY
    {
      get
      {
        return this.pixelY;
      }

      set
      {
        if (MathPrecision.AlmostEqual(this.pixelY, value))
        {
          return;
        }

        this.pixelY = value;

        // Same rule as PixelX: stored locally always, forwarded only when enabled.
        if (this.CanForwardModifications)
        {
          this.ImageObservationGridViewModel.PixelY = value;
        }
      }
    }

    /// <summary>
    /// Gets a command used to remove this position from the observation grid.
    /// </summary>
    /// <value>The remove command.</value>
    public ICommand RemoveCommand
    {
      get
      {
        if (this.removeCommand == null)
        {
          // The can-execute result depends only on a readonly field fixed at construction, so it
          // never changes for a given instance.
          this.removeCommand = new DelegateCommand(
            this.Remove,
            a => this.canForwardModifications);
        }

        return this.removeCommand;
      }
    }

    /// <summary>
    /// Gets a command used for performing a "Use as Ground Control Point" operation.
    /// </summary>
    public ICommand UseAsGroundControlPointCommand
    {
      get
      {
        if (this.useAsGroundControlPointCommand == null)
        {
          this.useAsGroundControlPointCommand =
            new DelegateCommand(o => this.Use(GroundControlPointKind.GroundControlPoint));
        }

        return this.useAsGroundControlPointCommand;
      }
    }

    /// <summary>
    /// Gets a command used for performing a "Use as Verification Ground Control Point" operation.
    /// </summary>
    public ICommand UseAsVerificationGroundControlPointCommand
    {
      get
      {
        if (this.useVerificationGroundControlPointCommand == null)
        {
          this.useVerificationGroundControlPointCommand =
            new DelegateCommand(o => this.Use(GroundControlPointKind.VerificationGroundControlPoint));
        }

        return this.useVerificationGroundControlPointCommand;
      }
    }

    /// <summary>
    /// Gets or sets the X-Coordinate of the position.
    /// </summary>
    /// <value>The X-Coordinate of the position.</value>
    public double X
    {
      get
      {
        return this.x;
      }

      set
      {
        this.x = value;
      }
    }

    /// <summary>
    /// Gets or sets the Y-Coordinate of the position.
    /// </summary>
    /// <value>The Y-Coordinate of the position.</value>
    public double Y
    {
      get
      {
        return this.y;
      }

      set
      {
        this.y = value;
      }
    }
    #endregion

    #region internal properties
    internal ImageObservationGridViewModel ImageObservationGridViewModel
    {
      get
      {
        return this.imageObservationGridViewModel;
      }
    }
    #endregion

    #region private methods
    private void OnImageObservationGridViewModelPropertyChanged(
      object sender,
      PropertyChangedEventArgs e)
    {
      // Only a kind change affects the three Can* flags, so other property changes are ignored.
      if (string.Equals(e.PropertyName, "SelectedGroundControlPointKind")) // $NON-NLS-1
      {
        this.NotifyOfPropertyChange("CanDoNotUse"); // $NON-NLS-1
        this.NotifyOfPropertyChange("CanUseAsGroundControlPoint"); // $NON-NLS-1
        this.NotifyOfPropertyChange("CanUseAsVerificationGroundControlPoint"); // $NON-NLS-1
      }
    }

    private void Remove(object obj)
    {
      // The position is cleared to NaN on the grid before listeners are told. Handlers of
      // RemovePosition therefore already see the cleared position.
      this.ImageObservationGridViewModel.SetPosition(Vector2D.NaN);
      this.removePosition(this, EventArgs.Empty);
    }

    private void Use(GroundControlPointKind groundControlPointKind)
    {
      // The handler is detached while the kind is set, so this change is announced once by the
      // three calls below rather than again through
      // OnImageObservationGridViewModelPropertyChanged. Keep the reattach after the notifications.
      this.ImageObservationGridViewModel.PropertyChanged -= this.OnImageObservationGridViewModelPropertyChanged;
      // Setting the kind here affects every location that shares this grid view model. Their Can*
      // flags refresh through their own subscriptions.
      this.ImageObservationGridViewModel.SelectedGroundControlPointKind = groundControlPointKind;
      this.NotifyOfPropertyChange("CanDoNotUse"); // $NON-NLS-1
      this.NotifyOfPropertyChange("CanUseAsGroundControlPoint"); // $NON-NLS-1
      this.NotifyOfPropertyChange("CanUseAsVerificationGroundControlPoint"); // $NON-NLS-1
      this.ImageObservationGridViewModel.PropertyChanged += this.OnImageObservationGridViewModelPropertyChanged;
    }
    #endregion
  }
}
