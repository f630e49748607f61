namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Gathers properties and methods that need to be implemented to provide selective detail loading functionality
    /// </summary>
    public interface ILazyDetail
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether details have been requested to be loaded.
        /// </summary>
        bool LoadDetailRequested { get; }

        /// <summary>
        /// Gets a value indicating whether _details loaded.
        /// </summary>
        bool DetailsLoaded { get; }

        #endregion

        #region Methods

        /// <summary>
        ///     Triggers loading the detail of this instance.
        /// </summary>
        /// <param name="raiseChangeNotifications">
        /// Indicates whether to raise property changed notifications after loading.
        /// </param>
        void LoadDetail(bool raiseChangeNotifications);

        /// <summary>
        ///     Raises change notifications for detail values that have been loaded previously.
        /// </summary>
        void RaiseChangeNotifications();

        #endregion
    }
}
