/*
 * A WPF control that lets the user pick an instrument setup through a flyout and exposes the
 * chosen setup and its display representation to bindings. Its dependency properties carry the
 * document context, the chosen setup, the placement target, the flyout's display name and a
 * read-only flag. Changes to the document context are passed on to the flyout view model. Opening
 * the flyout activates that view model and closing it deactivates it. The accept command copies
 * the view model's selected setup into TPSInstrumentSetup and closes the flyout, while cancel only
 * closes it.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.Properties;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.UserControls
{
	/// <summary>
	/// Interaction logic for TPSInstrumentSetupPickerControl.xaml
	/// </summary>
	public partial class TPSInstrumentSetupPickerControl : UserControl, INotifyPropertyChanged
	{
        /// <summary>
        /// These identifiers are assigned in the static constructor, which registers each
        /// property's default value and change callback.
        /// </summary>
        public static readonly DependencyProperty DocumentContextProperty;
        public static readonly DependencyProperty FlyoutDisplayNameProperty;
        public static readonly DependencyProperty PlacementTargetProperty;
        public static readonly DependencyProperty TPSInstrumentSetupProperty;
        public static readonly DependencyProperty IsReadOnlyProperty;
        
        /// <summary>
        /// Unlike the dependency properties, the flyout state is a plain field, so bindings learn
        /// of its changes only through PropertyChanged.
        /// </summary>
        private bool isFlyoutOpen = false;
        private PropertyChangedEventHandler propertyChanged;

        private readonly ICommand acceptFlyoutCommand;
        private readonly ICommand cancelFlyoutCommand;
        private readonly SelectSetupFlyoutViewModel flyoutViewModel;

		public TPSInstrumentSetupPickerControl()
		{
			this.acceptFlyoutCommand = new DelegateCommand(this.OnAcceptFlyout);
			this.cancelFlyoutCommand = new DelegateCommand(this.OnCancelFlyout);
			// At this point DocumentContext still holds its registered default, so the context the
			// view model actually uses arrives later through OnDocumentContextChanged.
			this.flyoutViewModel = new SelectSetupFlyoutViewModel(this.DocumentContext);

			InitializeComponent();
		}

        /// <summary>
        /// Add and remove swap the handler list without a lock. Each pass builds a combined or
        /// reduced delegate from the last value read and stores it only if the field still holds
        /// that value. If another thread changed the field in between, the pass is retried.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparandHandler;
                do
                {
                    comparandHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, comparandHandler + value, comparandHandler);
                }
                while (handler != comparandHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler = this.propertyChanged;
                PropertyChangedEventHandler comparandHandler;
                do
                {
                    comparandHandler = handler;
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, comparandHandler - value, comparandHandler);
                }
                while (handler != comparandHandler);
            }
        }

        public ICommand AcceptFlyoutCommand
        {
            get { return acceptFlyoutCommand; }
        }

        public ICommand CancelFlyoutCommand
        {
            get { return cancelFlyoutCommand; }
        }

        public IDocumentContext DocumentContext
        {
            get { return (IDocumentContext)GetValue(DocumentContextProperty); }
            set { this.SetValue(DocumentContextProperty, value); }
        }

        public string FlyoutDisplayName
        {
            get { return (string)GetValue(FlyoutDisplayNameProperty); }
            set { this.SetValue(FlyoutDisplayNameProperty, value); }
        }

        public SelectSetupFlyoutViewModel FlyoutViewModel
        {
            get { return flyoutViewModel; }
        }

        /// <summary> 
        /// Gets or sets whether the flyout is open. 
        /// </summary> 
        public bool IsFlyoutOpen
        {
            get { return isFlyoutOpen; }

            set
            {
                // Returning on an unchanged value keeps the view model from being activated or
                // deactivated twice in a row.
                if (object.Equals(isFlyoutOpen, value))
                {
                    return;
                }
                isFlyoutOpen = value;

                // Closing calls Deactivate with close set to false, so the view model is
                // deactivated but not closed and can be activated again when the flyout reopens.
                if (isFlyoutOpen)
                {
                    (FlyoutViewModel as IActivate).Activate();
                }
                else
                {
                    (FlyoutViewModel as IDeactivate).Deactivate(false);
                }
                this.NotifyOfPropertyChange("IsFlyoutOpen");
            }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { this.SetValue(IsReadOnlyProperty, value); }
        }

        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty); }
            set { this.SetValue(PlacementTargetProperty, value); }
        }

        public EntityRepresentation SetupRepresentation
        {
            get { return GetRepresentation(); }
        }

        public ITPSInstrumentSetup TPSInstrumentSetup
        {
            get { return (ITPSInstrumentSetup)GetValue(TPSInstrumentSetupProperty); }
            set
            {
                // When the value differs, SetupRepresentation is announced twice: once by the
                // change callback and once by the next line. Bindings that write the dependency
                // property directly skip this setter and rely on the callback alone.
                this.SetValue(TPSInstrumentSetupProperty, value);
                this.NotifyOfPropertyChange("SetupRepresentation");
            }
        }

        protected void NotifyOfPropertyChange(string propertyName)
        {
            // Reading the field into a local first means a handler removed on another thread after
            // the null check cannot leave the invocation working on a cleared field.
            var handler = this.propertyChanged;
            if (handler == null)
            {
                return;
            }

            handler.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private static void OnDocumentContextChanged(object d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as TPSInstrumentSetupPickerControl;
            if (control == null)
            {
                return;
            }
            // The bound context is mirrored into the flyout view model on every change, including
            // a change to null.
            control.FlyoutViewModel.DocumentContext = e.NewValue as IDocumentContext;
        }

        private static void OnSelectedSetupChanged(object d, DependencyPropertyChangedEventArgs e)
		{
            var control = d as TPSInstrumentSetupPickerControl;
            if (control == null)
            {
                return;
            }

            // WPF raises this callback only when the stored value actually changes, so updates
            // made through bindings still refresh SetupRepresentation.
            control.NotifyOfPropertyChange("SetupRepresentation");
        }

        private EntityRepresentation GetRepresentation()
        {
            // With no setup selected, this returns EntityRepresentation.Undefined instead of
            // calling Representation on a null reference.
            if (this.TPSInstrumentSetup == null)
            {
                return EntityRepresentation.Undefined;
            }

            return this.TPSInstrumentSetup.Representation();
        }

        private void OnAcceptFlyout(object obj)
        {
            // Assigning through the property setter stores the selection and refreshes
            // SetupRepresentation. Closing the flyout then deactivates its view model.
            this.TPSInstrumentSetup = this.FlyoutViewModel.SelectedSetup;
            this.IsFlyoutOpen = false;
        }

        private void OnCancelFlyout(object obj)
        {
            // Cancel leaves TPSInstrumentSetup untouched, so whatever was chosen in the flyout is
            // not applied to the control.
            this.IsFlyoutOpen = false;
        }

		static TPSInstrumentSetupPickerControl()
		{
			// PlacementTarget defaults to null. FlyoutDisplayName is registered without metadata,
			// so its default is also null. IsReadOnly defaults to false. Only DocumentContext and
			// TPSInstrumentSetup have change callbacks.
			PlacementTargetProperty = 
                DependencyProperty.Register("PlacementTarget", 
                                            typeof(UIElement), typeof(TPSInstrumentSetupPickerControl), 
                                            new PropertyMetadata(null));

			DocumentContextProperty = 
                DependencyProperty.Register("DocumentContext", 
                                            typeof(IDocumentContext), typeof(TPSInstrumentSetupPickerControl), 
                                            new PropertyMetadata(new PropertyChangedCallback(OnDocumentContextChanged)));

			FlyoutDisplayNameProperty = 
                DependencyProperty.Register("FlyoutDisplayName", 
                                            typeof(string), typeof(TPSInstrumentSetupPickerControl));

			TPSInstrumentSetupProperty = 
                DependencyProperty.Register("TPSInstrumentSetup", 
                                            typeof(ITPSInstrumentSetup), typeof(TPSInstrumentSetupPickerControl), 
                                            new PropertyMetadata(new PropertyChangedCallback(OnSelectedSetupChanged)));

            IsReadOnlyProperty =
                    DependencyProperty.Register("IsReadOnly",
                                                typeof(bool), typeof(TPSInstrumentSetupPickerControl),
                                                new PropertyMetadata(false));
        }
        }
}
