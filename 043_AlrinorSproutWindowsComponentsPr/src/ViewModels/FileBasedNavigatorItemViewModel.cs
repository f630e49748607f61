/*
 * Navigator item for an audit log entry tied to an export result, whose image key comes from
 * DataFileImageKeyProvider for that result. The constructor passes an empty string to the base
 * after the tooltip, then sets the image.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using Alrinor.Sprout.Data;

    /// <summary>
    /// It is used to create viewmodel for File based navigator items
    /// </summary>
    public class FileBasedNavigatorItemViewModel: NavigatorItemViewModel
    {
        private readonly ExportResult exportResult;
        private string imageKey;
        /// <summary>
        /// Set on the first read of ImageKey and never reset.
        /// </summary>
        private bool imageKeyAccesed;

        public FileBasedNavigatorItemViewModel(
            Alrinor.Sprout.Windows.Components.DomainItemViewModelContext context,
            Alrinor.Sprout.Dom.IAuditLogEntry auditLogEntry,
            string name,
            string toolTip,
            ExportResult exportResult,
            System.DateTime dateTime)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)auditLogEntry, name, toolTip, string.Empty, dateTime)
        {
            this.exportResult = exportResult;
            this.SetImage();
        }

        public string ImageKey
        {
            get
            {
                this.imageKeyAccesed = true;
                return this.imageKey;
            }
        }

        private void SetImage()
        {
            this.imageKey = DataFileImageKeyProvider.Instance.GetImageKey(this.exportResult); 
            // Also writes the base ImageKey so both properties hold the same key.
            base.ImageKey = this.imageKey;
            // False while the constructor runs, so no notification is raised there.
            if (this.imageKeyAccesed)
            {
                this.NotifyOfPropertyChange(nameof(this.ImageKey));
            }
        }       
    }
}
