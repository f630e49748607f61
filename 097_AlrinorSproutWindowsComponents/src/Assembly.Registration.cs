/*
 * Sets up and tears down this component's services in the shared ServiceProvider.Current registry
 * and tells Caliburn.Micro where to find its view models. RegisterExports creates one instance per
 * contract and registers it. Uninitialize later looks up the document context manager from that
 * registry, so it relies on RegisterExports having run first. RegisterCommands runs four groups of
 * command registrations one after another.
 */
namespace Alrinor.Sprout.Windows.Components
{
   using System;
   using Caliburn.Micro;
   using Alrinor.Sprout.ComponentModel.Contracts;
   using Alrinor.Sprout.Core.Modularity;
   using Alrinor.Sprout.Operations;
   using Alrinor.Sprout.Windows.Components.Contracts;
   using Alrinor.Sprout.Windows.Components.DocumentContext;
   using Alrinor.Sprout.Windows.Components.GridConfiguration;
   #pragma warning disable 1591

    public abstract partial class Assembly
    {

        public static void InitializeWindowManager()
        {
            // One instance backs every contract, so callers using Caliburn.Micro's IWindowManager
            // and those using ISproutWindowManager share the same window manager and its state.
            SproutWindowManager windowManager = new SproutWindowManager();
            ServiceProvider.Current.RegisterExport<IWindowManager>(windowManager);
            ServiceProvider.Current.RegisterExport<ISproutWindowManager>(windowManager);
            ServiceProvider.Current.RegisterExport<Alrinor.Sprout.Windows.ISproutWindowManager>(windowManager);
        }
        /// <summary>
        /// Looks the manager up in the registry instead of keeping a field, so it cleans up the
        /// instance that RegisterExports registered.
        /// </summary>
        public static void Uninitialize()
        {
            // release the DocumentContextManager
            ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.CleanUpAllDocumentContexts();
        }
        /// <summary>
        /// Each helper registers one group of commands, called in this fixed order.
        /// </summary>
        private static void RegisterCommands()
        {
            RegisterVariousCommands();
            RegisterToolsCommands();
            RegisterReportCommands();
            RegisterDeleteCommandsCommands();
        }
        /// <summary>
        /// Each contract is bound to a single instance created at registration time, so every
        /// consumer resolving it shares that object.
        /// </summary>
        private static void RegisterExports()
        {
            ServiceProvider.Current.RegisterExport<IAdvancedGridConfigurationProvider>(new ProjectSettingPointGridProvider());
            // HelpBrowserBridge is registered as it is instead of a newly constructed object, so
            // the registry and this class refer to the same bridge.
            ServiceProvider.Current.RegisterExport<IHelpBrowser>(HelpBrowserBridge);
            ServiceProvider.Current.RegisterExport<IFeedbackProvider>(new MessageBoxFeedbackProvider());
            ServiceProvider.Current.RegisterExport<IFileWindowService>(new WpfFileWindowService());
            ServiceProvider.Current.RegisterExport<IDocumentContextManager>(new DocumentContextManager());

            ServiceProvider.Current.RegisterExport<Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager>(new DockPaneManager());
            ServiceProvider.Current.RegisterExport<INetworkChangeListener>(new NetworkChangeListener());
            ServiceProvider.Current.RegisterExport<IProductUpdateLoading>(new Alrinor.Sprout.Windows.Components.Update.DMSProductUpdateLoader());
            // The detector receives the product's update detection URI when it is constructed, here during
            // registration.
            ServiceProvider.Current.RegisterExport<IProductUpdateDetection>(new Alrinor.Sprout.Windows.Components.Update.DMSProductUpdateDetector(Branding.Product.DMSProductUpdateDetectionUri));
        }

        /// <summary>
        /// Without this, Caliburn.Micro cannot resolve views for view models defined in this
        /// assembly.
        /// </summary>
        private static void RegisterViewModels()
        {
            // Initialize the AssemblySource with the current Assembly so Caliburn.Micro can locate views and view models
            AssemblySource.Instance.Add(typeof(Components.Assembly).Assembly);
        }

    }
}
