/*
 * Keeps an exported XnaDocumentProvider in step with the active project. On each
 * ActiveProjectChangedEvent it drops the old provider, builds a new one around an IXnaDocument
 * from the new workspace, and watches that document's configuration so that a BackgroundColor
 * change is pushed onto the provider. The constructor subscribes to the aggregator and then runs
 * the same handler once against ActiveProjectProvider's current state, so the provider exists
 * before any event arrives. Every path that replaces observedConfiguration detaches the old
 * handler first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Plugin.Projects;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public class CurrentProjectXnaDocumentProvider
    {
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The one configuration currently carrying a PropertyChanged handler; null when the
        /// workspace held no IXnaDocument.
        /// </summary>
        private INotifyPropertyChanged observedConfiguration;

        [ImportingConstructor]
        public CurrentProjectXnaDocumentProvider(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            // Subscribing before the direct call means a change raised after construction is not
            // missed, while the direct call seeds state from the project already open.
            this.eventAggregator.Subscribe<ActiveProjectChangedEvent>(this.OnProjectChanged);
            this.OnProjectChanged(new ActiveProjectChangedEvent(ActiveProjectProvider.Instance.CurrentWorkspace, ActiveProjectProvider.Instance.CurrentProject));
        }

        /// <summary>
        /// Exported as IDocumentProvider; left null after a project change that finds no
        /// IXnaDocument.
        /// </summary>
        [SproutExport(typeof(Alrinor.Sprout.Windows.IDocumentProvider))]
        public XnaDocumentProvider DocumentProvider { get; set; }

        private static System.Nullable<Vector3D> GetBackgroundColor(IXnaDocument project)
        {
            return null;
        }

        private void OnConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnConfigurationChanged(e);
        }

        private void OnConfigurationChanged(PropertyChangedEventArgs e)
        {
            // Only this property name is acted on; other configuration changes are ignored.
            if (e.PropertyName == "BackgroundColor")
            {
                this.DocumentProvider.BackgroundColor = GetBackgroundColor(this.DocumentProvider.Document);
            }
        }

        private void OnProjectChanged(ActiveProjectChangedEvent obj)
        {
            // Cleared first so a workspace without documents leaves no provider from the previous
            // project.
            this.DocumentProvider = null;
            if (this.observedConfiguration != null)
            {
                this.observedConfiguration.PropertyChanged -= this.OnConfigurationPropertyChanged;
                this.observedConfiguration = null;
            }

            // Items are scanned in order and each IXnaDocument replaces the previous provider and
            // watched configuration, so with two documents the second one wins.
            if (obj.NewWorkspace != null && obj.NewWorkspace.Items.Count > 0)
            {
                foreach (var gv in obj.NewWorkspace.Items)
                {
                    if (gv is IXnaDocument)
                    {
                        this.DocumentProvider = new XnaDocumentProvider((IXnaDocument)gv)
                        {
                            BackgroundColor = GetBackgroundColor((IXnaDocument)gv)
                        };

                        if (this.observedConfiguration != null)
                        {
                            this.observedConfiguration.PropertyChanged -= this.OnConfigurationPropertyChanged;
                        }

                        // The cast throws InvalidCastException if a document's Configuration does
                        // not implement INotifyPropertyChanged.
                        this.observedConfiguration = (INotifyPropertyChanged)((IXnaDocument)gv).Configuration;
                        this.observedConfiguration.PropertyChanged += this.OnConfigurationPropertyChanged;
                    }
                }           
            }
        }
    }
}
