/*
 * Holds two general export flags, creating a subdirectory and creating an archive, and keeps them
 * in settings under the "WinPersistenceOptions" key. The constructor restores them on a background
 * task, and CreateOptions writes them back under the same key each time it builds a
 * GeneralExportOptions object. Until that task finishes, both flags read as false.
 */
using Alrinor.Sprout.Dom.Data;
using System.Threading.Tasks;
using Alrinor.Sprout.Windows.Components.Data.Properties;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    public class GeneralExportOptionsViewModel : DataOptionViewModelBase
    {
        private bool createArchive;
        private bool createSubdirectory;

        public GeneralExportOptionsViewModel()
        {
            // The constructor does not wait for this task. LoadOptions later assigns through the
            // public setters, so bound views still get change notifications.
            Task.Factory.StartNew(LoadOptions);
        }

        /// <summary>
        /// Always false here, but it is virtual, so a derived class can override it.
        /// </summary>
        public virtual bool CanCreateArchive
        {
            get { return false; }
        }

        public bool CreateArchive
        {
            get { return createArchive; }
            set
            {
                // Notifying only on a real change keeps bindings quiet when the loaded value
                // equals the current one.
                if(!object.Equals(createArchive, value))
                {
                    createArchive = value;
                    NotifyOfPropertyChange("CreateArchive");
                }
            }
        }

        public bool CreateSubdirectory
        {
            get { return createSubdirectory; }
            set
            {
                if(!object.Equals(createSubdirectory, value))
                {
                    createSubdirectory = value;
                    NotifyOfPropertyChange("CreateSubdirectory");
                }
            }
        }

        public override IDataOptions CreateOptions()
        {
            var options = new GeneralExportOptions
                          {
                              CreateSubdirectory = createSubdirectory,
                              CreateArchive = createArchive
                          };
            // Whatever was last created becomes what LoadOptions restores next time.
            this.SaveSetting(options, "WinPersistenceOptions");

            return options;
        }

        private void LoadOptions()
        {
            // If nothing has been stored, a new GeneralExportOptions supplies the default values.
            var win = this.LoadSettings<GeneralExportOptions>("WinPersistenceOptions")
                      ?? new GeneralExportOptions();

            CreateSubdirectory = win.CreateSubdirectory;
            CreateArchive = win.CreateArchive;
        }
    }
}
