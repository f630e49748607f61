namespace Alrinor.Sprout.Windows.Controls
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;

  /// <summary>
  ///   A base class for controls with custom data validation support.
  /// </summary>
  public class ControlWithInputValidation : Control
  {
    #region Public Events

    /// <summary>
    ///   An event raised whenever the error message changes.
    /// </summary>
    public event EventHandler ErrorMessageChanged = delegate { };

    /// <summary>
    ///   An event raised whenever the error state changes.
    /// </summary>
    public event EventHandler HasErrorChanged = delegate { };

    #endregion

    #region Public Fields

    /// <summary>
    /// The error message dependency property.
    /// </summary>
    public static readonly DependencyProperty ErrorMessageProperty = DependencyProperty.Register(
      "ErrorMessage",
      typeof(string),
      typeof(ControlWithInputValidation),
      new PropertyMetadata(null, OnErrorMessageChanged));

    /// <summary>
    /// Indicates whether the column is in an error state
    /// </summary>
    public static readonly DependencyProperty HasErrorProperty = DependencyProperty.Register(
      "HasError",
      typeof(bool),
      typeof(ControlWithInputValidation),
      new PropertyMetadata(false, OnHasErrorChanged));

    #endregion

    #region Private Fields

    private ReadOnlyObservableCollection<ValidationError> validationErrors;

    #endregion

    #region Constructors and Destructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ControlWithInputValidation" /> class.
    /// </summary>
    public ControlWithInputValidation()
    {
      this.Unloaded += this.OnUnloaded;
      this.Loaded += this.OnLoaded;
      // Watches Validation.Errors through a property descriptor, because that attached property
      // has no change callback of its own here.
      DependencyPropertyDescriptor.FromProperty(Validation.ErrorsProperty, typeof(ControlWithInputValidation)).AddValueChanged(this, this.OnValidationErrorsChanged);
    }
    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the error message (for displaying as a bubble UI)
    /// </summary>
    public string ErrorMessage
    {
      get
      {
        return (string)this.GetValue(ErrorMessageProperty);
      }

      set
      {
        this.SetValue(ErrorMessageProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this column is in an error state
    /// </summary>
    public bool HasError
    {
      get
      {
        return (bool)this.GetValue(HasErrorProperty);
      }

      set
      {
        this.SetValue(HasErrorProperty, value);
      }
    }
    #endregion

    #region Methods

    private static void OnErrorMessageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ControlWithInputValidation)d).OnErrorMessageChanged(e);
    }

    private static void OnHasErrorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      ((ControlWithInputValidation)d).OnHasErrorChanged(e);
    }

    private void OnErrorMessageChanged(DependencyPropertyChangedEventArgs e)
    {
      this.SetErrorMessage((string)e.NewValue);
    }

    private void OnHasErrorChanged(DependencyPropertyChangedEventArgs e)
    {
      this.HasErrorChanged(this, EventArgs.Empty);
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= this.OnUnloaded;
      this.Unloaded += this.OnUnloaded;
      var descriptor = DependencyPropertyDescriptor.FromProperty(Validation.ErrorsProperty, typeof(ControlWithInputValidation));
      descriptor.RemoveValueChanged(this, this.OnValidationErrorsChanged);
      descriptor.AddValueChanged(this, this.OnValidationErrorsChanged);
      this.OnValidationErrorsChanged(this, EventArgs.Empty);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      this.Unloaded -= this.OnUnloaded;
      // Removes the descriptor hook. The descriptor holds a strong reference to this control,
      // which would otherwise stay alive. After unloading and reloading, the hook is added
      // again when the control loads.
      DependencyPropertyDescriptor.FromProperty(Validation.ErrorsProperty, typeof(ControlWithInputValidation)).RemoveValueChanged(this, this.OnValidationErrorsChanged);
    }

    private void OnValidationErrorsChanged(object sender, EventArgs e)
    {
      // Errors may be replaced with a new collection, so the old one's handler is removed first to
      // avoid duplicate calls.
      if (this.validationErrors != null)
      {
        ((INotifyCollectionChanged)this.validationErrors).CollectionChanged -= this.OnValidationErrorsListChanged;
      }

      this.validationErrors = Validation.GetErrors(this);
      if (this.validationErrors != null)
      {
        ((INotifyCollectionChanged)this.validationErrors).CollectionChanged += this.OnValidationErrorsListChanged;
      }

      // Re-applies the explicit message, so that binding errors show only when no explicit message
      // is set.
      this.SetErrorMessage(this.ErrorMessage);
    }

    private void OnValidationErrorsListChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      this.SetErrorMessage(this.ErrorMessage);
    }

    private void SetErrorMessage(string newMessage)
    {
      // An explicit ErrorMessage always takes priority. Without one, HasError is false even when
      // binding validation errors exist, and only the bubble text reflects them.
      if (string.IsNullOrEmpty(newMessage))
      {
        this.HasError = false;
        if (this.validationErrors != null)
        {
          // Only the first error with content is shown in the bubble.
          var validationErrorWithContent = this.validationErrors.FirstOrDefault(ve => ve.ErrorContent != null);

          if (validationErrorWithContent != null)
          {
            ErrorBubbleProvider.SetMessageText(this, validationErrorWithContent.ErrorContent.ToString());
          }
          else
          {
            this.ClearValue(ErrorBubbleProvider.MessageTextProperty);
          }
        }
        else
        {
          this.ClearValue(ErrorBubbleProvider.MessageTextProperty);
        }
      }
      else
      {
        this.HasError = true;
        ErrorBubbleProvider.SetMessageText(this, newMessage);
      }

      // Raised on every call, even when neither the message nor the state changed.
      this.ErrorMessageChanged(this, EventArgs.Empty);
    }
    #endregion
  }
}
