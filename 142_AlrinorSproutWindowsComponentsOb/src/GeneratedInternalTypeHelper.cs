namespace Alrinor.Sprout.Windows.Components.ObjectInspector {
    
    
    /// <summary>
    /// Assembly
    /// </summary>
    public abstract class Assembly
    {
        private static readonly System.Collections.Generic.Dictionary<string, string> TriggerKeyToTabKey = new System.Collections.Generic.Dictionary<string, string>();
        public static void Initialize()
        {
            InitializeTriggerToTabKeyMapping();
        }

        private static void InitializeTriggerToTabKeyMapping()
        {
            // The key is the full type name as given by Type.ToString, so lookups must build their
            // keys the same way.
#if OTHER_DOMAIN_VERSION
            TriggerKeyToTabKey.Add(typeof(Alrinor.Sprout.Dom.Extended.Persistence.DomUnitCode).ToString(), "TargetTypeTabKey");
#endif
        }
    }
}
namespace Alrinor.Sprout.Windows.Components.ObjectInspector {

    /// <summary>
    /// A relay class to automate access from another object which has
    /// no member references to this.
    /// </summary>
    public abstract class AutomationRelay
    {
        internal static event System.EventHandler SetToRootRequested;
        public static void SetToRoot()
        {
            // The handler is copied to a local first, so a handler that unsubscribes between the
            // null check and the call cannot make the call fail. The sender is the type, because
            // the event is static.
            System.EventHandler temp = SetToRootRequested;
            temp?.Invoke(typeof(AutomationRelay), System.EventArgs.Empty);
        }
    }
}
namespace Alrinor.Sprout.Windows.Components.ObjectInspector {
    
    
    /// <summary>
    /// DataControlCollectionChangedBehavior
    /// </summary>
    public sealed class DataControlCollectionChangedBehavior : System.Windows.Interactivity.Behavior<Telerik.Windows.Controls.DataControl>
    {
        /// <summary>
        /// This handler must be removed again in OnDetaching, so a detached behaviour no longer
        /// reacts to row changes. The cast requires Items to be a DataItemCollection.
        /// </summary>
        protected override void OnAttached()
        {
            ((Telerik.Windows.Data.DataItemCollection)base.AssociatedObject.Items).CollectionChanged += this.ItemsCollectionChanged;

            base.OnAttached();
        }
        protected override void OnDetaching()
        {
            ((Telerik.Windows.Data.DataItemCollection)base.AssociatedObject.Items).CollectionChanged -= this.ItemsCollectionChanged;
            base.OnDetaching();
        }
        private void ItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change to the rows, including a reset, asks the selection manager to drop this
            // grid as the active selection source.
            ActiveProjectSelectionManager.Instance.TryClearSelectionSource(base.AssociatedObject);
        }
    }
}
namespace Alrinor.Sprout.Windows.Components.ObjectInspector {
    
    
    /// <summary>
    /// DomainItemViewModelContextExtensions
    /// </summary>
    internal static class DomainItemViewModelContextExtensions
    {
        public static TechnicalPointViewModelCache PointCache(this DomainItemViewModelContext context)
        {
            // GetOrAdd creates one cache per context on first use and returns the same one after
            // that. The cast requires the "PointCache" key to hold only this type.
            return ((TechnicalPointViewModelCache)(context.Expando.GetOrAdd("PointCache", (k) => new TechnicalPointViewModelCache(context))));
        }
    }
}
namespace Alrinor.Sprout.Windows.Components.ObjectInspector {
    
    
    /// <summary>
    /// NodeContentControl
    /// </summary>
    public sealed class NodeContentControl : System.Windows.Controls.ContentControl
    {
        
        /// <summary>
        /// ViewModel Dependency Property
        /// </summary>
        public static readonly System.Windows.DependencyProperty ViewModelProperty =
                System.Windows.DependencyProperty.Register("ViewModel", typeof(Alrinor.Sprout.Windows.ViewModels.NodeViewModel), typeof(NodeContentControl), new System.Windows.PropertyMetadata(null, new System.Windows.PropertyChangedCallback(OnViewModelChanged)));
        
        private readonly System.Collections.Concurrent.ConcurrentDictionary<Alrinor.Sprout.Windows.ViewModels.NodeViewModel, System.Windows.FrameworkElement> cache;
        
        public NodeContentControl()
        {
            this.cache = new System.Collections.Concurrent.ConcurrentDictionary<Alrinor.Sprout.Windows.ViewModels.NodeViewModel, System.Windows.FrameworkElement>();
        }
        
        /// <summary>
        /// Gets or sets the ViewModel property.
        /// </summary>
        public Alrinor.Sprout.Windows.ViewModels.NodeViewModel ViewModel {
            get {
                return ((Alrinor.Sprout.Windows.ViewModels.NodeViewModel)(this.GetValue(ViewModelProperty)));
            }
            set {
                this.SetValue(ViewModelProperty, value);
            }
        }
        
        public void ClearCache()
        {
            cache.Clear();
        }
        public void ForceCreateNew()
        {
            // The cache is cleared first, so views built before this call are not reused when
            // other nodes are selected again.
            this.ClearCache();
            LoadFromTemplateSelector(this.ViewModel);
        }
        public void LoadFromTemplateSelector(Alrinor.Sprout.Windows.ViewModels.NodeViewModel viewModel)
        {
            // A null view model empties the content and leaves the cache unchanged.
            if ((viewModel == null)) {
                this.Content = null;
                return;
            }
            // During application shutdown no new views are built, and the content is only emptied.
            if (Alrinor.Sprout.Windows.Components.ApplicationExtension.GetIsShutdownStarted(System.Windows.Application.Current)) {
                this.Content = null;
                return;
            }
            System.Windows.DataTemplate template = ((System.Windows.DataTemplate)(RefreshableDataTemplateSelector.DefaultInstance.SelectTemplate(viewModel, this)));
            if ((template == null)) {
                this.Content = null;
                return;
            }
            System.Windows.FrameworkElement element = template.LoadContent() as System.Windows.FrameworkElement;
            Caliburn.Micro.ViewModelBinder.Bind(viewModel, element, null);
            this.Content = element;
            // AddOrUpdate replaces any view already stored for this view model, so the newest
            // element built is the one reused later.
            this.cache.AddOrUpdate(viewModel, element, (k, v) => element);
        }
        private static void OnViewModelChanged(object d, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            ((NodeContentControl)(d)).OnViewModelChanged(e);
        }
        private void OnViewModelChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            System.Windows.DependencyObject oldElement = this.Content as System.Windows.DependencyObject;
            if ((oldElement != null)) {
                // The old view is unbound from its view model before the switch. Otherwise a
                // cached view would keep acting on the node it showed before.
                Caliburn.Micro.ViewModelBinder.Bind(null, oldElement, null);
            }
            Alrinor.Sprout.Windows.ViewModels.NodeViewModel viewModel = e.NewValue as Alrinor.Sprout.Windows.ViewModels.NodeViewModel;
            if ((viewModel == null)) {
                this.Content = null;
                return;
            }
            System.Windows.FrameworkElement element;
            // On a cache hit the stored view is reused and bound again. This undoes the unbinding
            // done above, and no template is loaded.
            if (this.cache.TryGetValue(viewModel, out element)) {
                Caliburn.Micro.ViewModelBinder.Bind(viewModel, element, null);
                this.Content = element;
                return;
            }
            this.LoadFromTemplateSelector(viewModel);
        }
    }
}
