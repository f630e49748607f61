using System;
using System.Windows;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Defines the magnifier adorner behavior for a frameworkElement
    /// </summary>
    public sealed class MagnifierAdornerBehaviour : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Defines the inverted of the magnifier adorner - dependent property
        /// </summary>
        public static readonly DependencyProperty IsInvertedProperty;

        /// <summary>
        /// Defines the enable of the magnifier adorner behaviour - dependent property
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty;

        /// <summary>
        /// Defines the radius of the magnifier adorner - dependent property
        /// </summary>
        public static readonly DependencyProperty RadiusProperty;

        /// <summary>
        /// Defines the zoom level of the magnifier adorner - dependent property
        /// </summary>
        public static readonly DependencyProperty ZoomLevelProperty;

        /// <summary>
        /// Created on Loaded, and replaced whenever Radius changes; null until the element has
        /// loaded, so the IsInverted and ZoomLevel callbacks do nothing before then.
        /// </summary>
        private MagnifierAdorner? adorner;
        /// <summary>
        /// Watches IsMouseOver so the adorner is shown only while the pointer is over the element;
        /// the handler is removed and the reference cleared in OnDetaching.
        /// </summary>
        private WeakPropertyChangeNotifier? notifier;

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating wether the fisheye effect of a magnifier is inverted.
        /// </summary>
        public bool IsInverted
        {
            get => (bool)GetValue(IsInvertedProperty);

            set => SetValue(IsInvertedProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating wether a magnifier is visible/enabled.
        /// </summary>
        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);

            set => SetValue(IsVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the radius of a magnifier.
        /// </summary>
        public double Radius
        {
            get => (double)GetValue(RadiusProperty);

            set => SetValue(RadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the zoom level of a magnifier.
        /// </summary>
        public double ZoomLevel
        {
            get => (double)GetValue(ZoomLevelProperty);

            set => SetValue(ZoomLevelProperty, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called after the behavior is attached to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to hook up functionality to the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.Loaded += AssociatedObjectLoaded;
            AssociatedObject.MouseMove += AssociatedObjectMouseMove;
        }

        /// <summary>
        /// Called when the behavior is being detached from its <see cref="Behavior{T}.AssociatedObject"/>.
        /// </summary>
        /// <remarks>
        /// Override this to unhook functionality from the <see cref="Behavior{T}.AssociatedObject"/>.
        /// </remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.MouseMove -= AssociatedObjectMouseMove;
            AssociatedObject.Loaded -= AssociatedObjectLoaded;

            // The notifier only exists once Loaded has fired, so detaching before load must skip
            // the unsubscribe.
            if (notifier is not null)
            {
                notifier.ValueChanged -= UpdateAdorner;
            }

            notifier = null;
        }

        private static void OnIsInvertedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviour = d as MagnifierAdornerBehaviour;

            // Before Loaded there is no adorner yet; the new value is picked up from the property
            // when the adorner is created.
            if (behaviour?.AssociatedObject is null || behaviour.adorner is null)
            {
                return;
            }

            behaviour.adorner.IsInverted = (bool)e.NewValue;
        }

        private static void OnIsVisiblePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviour = d as MagnifierAdornerBehaviour;

            if (behaviour?.AssociatedObject is null)
            {
                return;
            }

            // Visibility also depends on IsMouseOver, so the shown state is recomputed instead of
            // just copying the new value across.
            behaviour.UpdateAdorner();
        }

        private static void OnRadiusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviour = d as MagnifierAdornerBehaviour;

            if (behaviour?.AssociatedObject is null)
            {
                return;
            }

            // The radius is passed only through the constructor, so changing it means removing the
            // old adorner and building a new one with the current zoom and inversion.
            behaviour.AssociatedObject.TryRemoveAdorners<MagnifierAdorner>();

            // This can run before Loaded, in which case AssociatedObjectLoaded later replaces this
            // adorner with a fresh one.
            behaviour.adorner = new MagnifierAdorner(behaviour.AssociatedObject, (double)e.NewValue)
            {
                ZoomLevel = behaviour.ZoomLevel,
                IsInverted = behaviour.IsInverted,
            };

            behaviour.UpdateAdorner();
        }

        private static void OnZoomLevelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behaviour = d as MagnifierAdornerBehaviour;

            if (behaviour?.AssociatedObject is null || behaviour.adorner is null)
            {
                return;
            }

            behaviour.adorner.ZoomLevel = (double)e.NewValue;
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            adorner = new MagnifierAdorner(AssociatedObject, Radius)
            {
                ZoomLevel = ZoomLevel,
                IsInverted = IsInverted,
            };

            notifier = new WeakPropertyChangeNotifier(AssociatedObject, UIElement.IsMouseOverProperty);
            notifier.ValueChanged += UpdateAdorner;

            // Applies the initial state, because the pointer may already be over the element or
            // IsVisible may already be true.
            UpdateAdorner();
        }

        private void AssociatedObjectMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            adorner?.OnMouseMove(sender, e);
        }

        private void UpdateAdorner(object? sender, EventArgs e)
        {
            UpdateAdorner();
        }

        private void UpdateAdorner()
        {
            if (AssociatedObject is null)
            {
                return;
            }

            // The adorner is removed when either condition fails and added only when both hold,
            // for example IsVisible true with the pointer outside still removes it.
            if (IsVisible is false || AssociatedObject.IsMouseOver is false)
            {
                AssociatedObject.TryRemoveAdorners<MagnifierAdorner>();
            }
            else
            {
                // The adorner is only non-null after Loaded or after a Radius change; reaching
                // this before either would pass null.
                AssociatedObject.TryAddAdorner(adorner!);
            }
        }

        #endregion

        /// <summary>
        /// The properties are registered as attached but are read and written through GetValue and
        /// SetValue on the behaviour itself; the defaults are hidden, not inverted, radius 150 and
        /// zoom 400.
        /// </summary>
        static MagnifierAdornerBehaviour()
        {
            IsVisibleProperty = DependencyProperty.RegisterAttached(
                nameof(IsVisible),
                typeof(bool),
                typeof(MagnifierAdornerBehaviour),
                new PropertyMetadata(false, OnIsVisiblePropertyChanged));

            IsInvertedProperty = DependencyProperty.RegisterAttached(
                nameof(IsInverted),
                typeof(bool),
                typeof(MagnifierAdornerBehaviour),
                new PropertyMetadata(false, OnIsInvertedPropertyChanged));

            RadiusProperty = DependencyProperty.RegisterAttached(
                nameof(Radius),
                typeof(double),
                typeof(MagnifierAdornerBehaviour),
                new PropertyMetadata(150.0, OnRadiusPropertyChanged));

            ZoomLevelProperty = DependencyProperty.RegisterAttached(
                nameof(ZoomLevel),
                typeof(double),
                typeof(MagnifierAdornerBehaviour),
                new PropertyMetadata(400.0, OnZoomLevelPropertyChanged));
        }
    }
}
