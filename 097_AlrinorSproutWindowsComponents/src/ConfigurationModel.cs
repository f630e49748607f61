using Alrinor.Sprout.Configuration;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// This class is the model that holds the configuration for this application.
    /// </summary>
    public sealed class ConfigurationModel 
    {
        /// <summary>
        /// The only instance of this class.
        /// </summary>
        private static readonly ConfigurationModel instance = new ConfigurationModel();

        /// <summary>
        /// The items per page.
        /// </summary>
        private int _itemsPerPage = 1;

        /// <summary>
        /// Prevents a default instance of the <see cref="ConfigurationModel" /> class from being created.
        /// </summary>
        private ConfigurationModel()
        {
            // The field starts at 1, but this call runs in the constructor, so ItemsPerPage always
            // reads 200 once Instance exists.
            InitializeAppConfig();
        }

        /// <summary>
        /// Gets the <see cref="ConfigurationModel"/> singleton.
        /// </summary>
        public static ConfigurationModel Instance
        {
            // The static readonly instance is created once by the runtime, without explicit
            // locking.
            get { return instance; }
        }

        /// <summary>
        /// Gets the items per page.
        /// </summary>
        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
        }

       
        private void InitializeAppConfig()
        {
            _itemsPerPage = 200;
        }
    }
}
