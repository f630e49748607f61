using System.ComponentModel.Composition.Hosting;
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.ViewModels
{
    /// <summary>
    /// Determines the buildin help and support view for design
    /// </summary>
    public class HelpAndSupportDesignTimeViewModel : HelpAndSupportViewModel
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HelpAndSupportDesignTimeViewModel"/> class.
        /// </summary>
        public HelpAndSupportDesignTimeViewModel() : base()
        {
            CompositionContainer container;
            IServiceLocator serviceLocator;
            // The container is created with no catalog, so at design time it holds no exports and
            // resolves no parts.
            container = new CompositionContainer();
            // The locator wraps only this empty container.
            serviceLocator = new ServiceLocator( container );
        }

        #endregion
    }
}
