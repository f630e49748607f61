/*
 * Loads the TPS instrument setups from the document's query cache into a bindable list of tree
 * items each time the screen activates, and tracks the selected item. The loading runs on a
 * background task. The list is cleared and refilled through a bulk appender, ordered by point id,
 * and the first item becomes the selection. SelectedTPSInstrumentSetup is read from SelectedSetup,
 * so setting SelectedSetup announces both.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits.ViewModels
{
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Flyouts;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    internal sealed class ChangeTpsInstrumentSetupViewModel : ChangeScreen
    {
        #region Fields

        private readonly IDocumentContext documentContext;

        private FlyoutTreeItem selectedSetup;

        private readonly BindableCollection<FlyoutTreeItem> setups;

        #endregion Fields

        #region Constructors

        public ChangeTpsInstrumentSetupViewModel(IDocumentContext documentContext)
        {
            this.setups = new BindableCollection<FlyoutTreeItem>();

            if (null == documentContext)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.documentContext = documentContext;
        }

        #endregion Constructors

        #region Properties

        public FlyoutTreeItem SelectedSetup
        {
            get
            {
                return this.selectedSetup;
            }
            set
            {
                // This compares references, so only a different item instance changes the
                // selection and raises notifications.
                if ((object)value == (object)this.selectedSetup)
                {
                    return;
                }

                this.selectedSetup = value;
                this.NotifyOfPropertyChange("SelectedSetup");
                // The derived property has no setter, so its change must be announced here for
                // bindings to refresh.
                this.NotifyOfPropertyChange("SelectedTPSInstrumentSetup");
            }
        }

        public ITPSInstrumentSetup SelectedTPSInstrumentSetup
        {
            get
            {
                var setup = this.selectedSetup;
                // Returns null when nothing is selected, or when the selected item's entity is not
                // an ITPSInstrumentSetup.
                return setup != null
                    ? setup.Entity as ITPSInstrumentSetup
                    : null;
            }
        }

        public BindableCollection<FlyoutTreeItem> Setups
        {
            get { return this.setups; }
        }

        #endregion Properties

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // The task runs off the calling thread, and ContinueWithErrorLogging attaches a
            // continuation for any failure instead of letting it reach the caller.
            Task.Factory.StartNew(() =>
            {
                using (var bulk = new BindableCollectionAppender<FlyoutTreeItem>(this.Setups))
                {
                    bulk.Clear();

                    // Natural ordering puts point id "2" before "10". Setups that share a point id
                    // are then ordered by DateTime.
                    foreach (var setup in this.documentContext
                        .QueryCache
                        .TPSInstrumentSetups
                        .OrderBy(t => t.PointId(), NaturalStringComparer.DefaultInstance)
                        .ThenBy(t => t.DateTime))
                    {
                        bulk.Add(new FlyoutTreeItem(setup));
                    }
                }

                // This runs after the appender is disposed, so the list is complete. When there
                // are no setups, the selection becomes null.
                this.SelectedSetup = this.Setups.FirstOrDefault();
            }).ContinueWithErrorLogging();
        }

        #endregion Methods
    }
}
