/*
 * Holds a list of graphical results and passes project-settings changes to an overridable hook.
 * The constructor subscribes the instance to the application-wide event aggregator, and also to
 * the perspective's aggregator when that is a WeakEventAggregator. When a project is activated or
 * deactivating, the instance subscribes to or unsubscribes from that project's own aggregator.
 * Listen hands settings-changed messages to OnSettingsChanged, and derived classes supply
 * GetCogoApplication.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Cogo.ViewModels
{
    /// <summary>
    /// Base class for all results view model classes.
    /// </summary>
    public abstract class CogoResultBaseViewModel : ValidatingScreen, ICogoResultViewModel, IWeakEventListener<ISettingsChangedEventArgs<ProjectSettings>>, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>
    {
        #region Private fields
        private readonly IList<Identifyable> graphicalResults;
        private readonly IDocumentContext documentContext;
        #endregion


        #region Ctor

        protected CogoResultBaseViewModel(IDocumentContext documentContext)
            : base()
        {
            // The null check runs before any subscription, so a failed construction registers
            // nothing with either aggregator.
            this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
            // Registers with the aggregator obtained from the global service provider.
            Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

            // The pattern match also skips this subscription when the perspective or its
            // aggregator is null, or when the aggregator is of another type.
            if (documentContext?.Perspective?.EventAggregator is WeakEventAggregator weakEventAggregator)
            {
                weakEventAggregator.Subscribe(this);
            }

            // The list starts empty and is exposed unchanged by the virtual GraphicalResults
            // property for derived classes to fill.
            this.graphicalResults = new List<Identifyable>();
        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets the graphical representation of the results.
        /// </summary>
        public virtual IList<Identifyable> GraphicalResults
        {
            get { return this.graphicalResults; }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        /// <value>
        /// The document context.
        /// </value>
        protected IDocumentContext DocumentContext
        {
            get { return this.documentContext; }
        }

        #endregion


        #region Public methods
        /// <inheritdoc />
        public abstract CogoApplication GetCogoApplication(bool includeAllResults);

        /// <inheritdoc />
        public void Handle(ProjectPostActivatedEventArgs message)
        {
            // This subscription is paired with the unsubscribe in the deactivating handler, so the
            // instance stays registered only with active projects.
            message.Project.EventAggregator.Subscribe(this);
        }

        /// <inheritdoc />
        public void Handle(ProjectDeactivatingEventArgs message)
        {
            message.Project.EventAggregator.Unsubscribe(this);
        }

        /// <inheritdoc />
        public void Listen(object sender, ISettingsChangedEventArgs<ProjectSettings> message)
        {
            // Only the settings object is passed on; the sender is ignored.
            this.OnSettingsChanged(message.Settings);
        }
        #endregion


        #region Protected Method
        /// <summary>
        /// Called when project settings changed, so the results can be adjusted.
        /// </summary>
        /// <param name="projectSettings">The project settings.</param>
        protected virtual void OnSettingsChanged(IProjectSettings projectSettings) { }
        #endregion
    }
}
