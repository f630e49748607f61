namespace Alrinor.Sprout.Windows.Components.UserControls
{
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Markup;

	using Caliburn.Micro;

	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Persistence.Settings;
	using Alrinor.Sprout.Windows.Components.Contracts;
	using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

	/// <summary>
	/// A self contained user control for distance pickers
	/// </summary>
	public partial class DistancePickerControl : UserControl, INotifyPropertyChanged
	{
		public static readonly DependencyProperty DistanceProperty;

		public static readonly DependencyProperty MaxValueProperty;

		public static readonly DependencyProperty MinValueProperty;

		public static readonly DependencyProperty DocumentContextProperty;

		public static readonly DependencyProperty FlyoutDisplayNameProperty;

		public static readonly DependencyProperty PlacementTargetProperty;

		public static readonly DependencyProperty TechnicalPointProperty;

		public static readonly DependencyProperty CanPickValuesProperty;

		public static readonly DependencyProperty IsReadOnlyProperty;

		/// <summary>
		/// Backing field for IsFlyoutOpen, which keeps the flyout state outside the dependency
		/// property system.
		/// </summary>
		private bool isFlyoutOpen;
		
		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public DistancePickerControl()
		{
			// The commands and the flyout view model are created before InitializeComponent, so
			// bindings resolved while the XAML loads find them already set.
			this.AcceptFlyoutCommand = new DelegateCommand(this.OnAcceptFlyout);
			this.CancelFlyoutCommand = new DelegateCommand(this.OnCancelFlyout);
			// One flyout view model lives for the whole life of the control, and the change
			// callbacks for the point and the context write into it.
			this.FlyoutViewModel = new ComputeOrientationAzimuthFlyoutViewModel();
			this.InitializeComponent();
		}

		public ICommand AcceptFlyoutCommand { get; }

		public ICommand CancelFlyoutCommand { get; }

		/// <summary>
		/// Gets or sets whether the textbox is enabled for direct input or not
		/// </summary>
		public bool CanPickValues
		{
			get => (bool)this.GetValue(CanPickValuesProperty);
			set => this.SetValue(CanPickValuesProperty, value);
		}

		/// <summary>
		/// Gets or sets the distance value for this DistancePicker.
		/// May be set dynamically in code.
		/// </summary>
		public double Distance
		{
			get => (double)this.GetValue(DistanceProperty);
			set => this.SetValue(DistanceProperty, value);
		}

		/// <summary>
		/// Gets or sets the document context
		/// </summary>
		public IDocumentContext DocumentContext
		{
			get => (IDocumentContext)this.GetValue(DocumentContextProperty);

			set => this.SetValue(DocumentContextProperty, value);
		}

		/// <summary>
		/// Gets or sets the display name in the flyout
		/// </summary>
		public string FlyoutDisplayName
		{
			get => (string)this.GetValue(FlyoutDisplayNameProperty);

			set => this.SetValue(FlyoutDisplayNameProperty, value);
		}

		/// <summary>
		/// Gets or sets the flyout view model instance
		/// </summary>
		public ComputeOrientationAzimuthFlyoutViewModel FlyoutViewModel { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether the flyout is open.
		/// </summary>
		public bool IsFlyoutOpen
		{
			get => this.isFlyoutOpen;

			set
			{
				// The early return stops repeated sets from activating or deactivating the view
				// model twice and from raising a redundant notification.
				if (this.isFlyoutOpen == value)
				{
					return;
				}

				this.isFlyoutOpen = value;

				// Opening activates the flyout view model and closing deactivates it without
				// closing it, so the same instance is reused on the next open.
				if (this.isFlyoutOpen)
				{
					var viewModel = this.FlyoutViewModel;
					if (viewModel != null)
					{
						((IActivate)viewModel).Activate();
					}
				}
				else
				{
					var viewModel = this.FlyoutViewModel;
					if (viewModel != null)
					{
						((IDeactivate)viewModel).Deactivate(false);
					}
				}

				// IsFlyoutOpen is a plain field, not a dependency property, so bindings only see
				// changes through this notification.
				this.NotifyOfPropertyChange(nameof(this.IsFlyoutOpen));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the Textbox is readonly
		/// </summary>
		public bool IsReadOnly
		{
			get => (bool)this.GetValue(IsReadOnlyProperty);
			set => this.SetValue(IsReadOnlyProperty, value);
		}

		/// <summary>
		/// Gets or sets the Maximum Value for this DistancePicker. May be set dynamically in code.
		/// </summary>
		public double MaxValue
		{
			get => (double)this.GetValue(MaxValueProperty);
			set => this.SetValue(MaxValueProperty, value);
		}

		/// <summary>
		/// Gets or sets the Minimum Value for this DistancePicker. May be set dynamically in code.
		/// </summary>
		public double MinValue
		{
			get => (double)this.GetValue(MinValueProperty);
			set => this.SetValue(MinValueProperty, value);
		}

		/// <summary>
		/// Gets or sets the placement target used by the flyout menu control.
		/// </summary>
		public UIElement PlacementTarget
		{
			get => (UIElement)this.GetValue(PlacementTargetProperty);
			set => this.SetValue(PlacementTargetProperty, value);
		}

		/// <summary>
		/// Gets or sets the Technical Point to compute a distance from.
		/// </summary>
		public ITechnicalPoint TechnicalPoint
		{
			get => (ITechnicalPoint)this.GetValue(TechnicalPointProperty);
			set => this.SetValue(TechnicalPointProperty, value);
		}

		/// <summary>
		/// Gets a strongly typed versions of the <see cref="IDocumentContext.UnitSettings" /> property.
		/// </summary>
		public IUnitSettings UnitSettings
		{ get { return this.DocumentContext?.UnitSettings?.Current ?? new UnitSettings(); } }

		/// <summary>
		/// Notifies the listeners of property changes in the current class or derived classes.
		/// </summary>
		/// <param name="propertyName">
		/// Name of the property.
		/// </param>
		protected void NotifyOfPropertyChange(string propertyName)
		{
			// Copying the delegate first means a listener that unsubscribes between the null check
			// and the call cannot cause a null invocation.
			var eventHandler = this.PropertyChanged;
			if (eventHandler == null)
			{
				return;
			}

			eventHandler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Pushes the new context into the flyout view model and raises UnitSettings, since that
		/// property is read from the context and has no change notification of its own.
		/// </summary>
		private static void OnDocumentContextChanged(object d, DependencyPropertyChangedEventArgs e) {
			if (d is DistancePickerControl self) {
				self.FlyoutViewModel.DocumentContext = self.DocumentContext;
				self.NotifyOfPropertyChange(nameof(self.UnitSettings));
			}
		}

		private static void OnPointChanged(object d, DependencyPropertyChangedEventArgs e)
		{
			// Keeps the flyout's Setup point in step with TechnicalPoint, so the flyout always
			// computes from the point currently bound.
			if (d is DistancePickerControl self) {
				self.FlyoutViewModel.Setup = self.TechnicalPoint;
            }
		}

		private void OnAcceptFlyout(object obj)
		{
			// Accepting copies the flyout's grid distance into Distance before closing, so the
			// value goes through the dependency property and reaches any binding on it.
			this.Distance = this.FlyoutViewModel.GridDistance;
			this.IsFlyoutOpen = false;
		}

		/// <summary>
		/// Cancel only closes the flyout, and Distance keeps its previous value.
		/// </summary>
		private void OnCancelFlyout(object obj)
		{
			this.IsFlyoutOpen = false;
		}
	}
}
