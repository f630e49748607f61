using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// ViewModel class to show road elements in the Flyout.
    /// </summary>
    public sealed class RoadElementsFlyoutViewModel : Screen, IInfoFlyoutViewModel
    {
        #region Fields

        private readonly BindableCollection<IRoadElement> items;
        private readonly List<IRoadElement> roadElements;
        private readonly IDocumentContext documentContext;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RoadElementsFlyoutViewModel"/> class.
        /// </summary>
        /// <param name="documentContext">The Document Context.</param>
        /// <param name="roadElements">The Road Elements.</param>
        /// <exception cref="ArgumentNullException">documentContext is null.</exception>
        public RoadElementsFlyoutViewModel(IDocumentContext documentContext, List<IRoadElement> roadElements)
        {
            items = new BindableCollection<IRoadElement>();

            // Only documentContext is checked; a null roadElements is accepted and yields an empty
            // list.
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.documentContext = documentContext;
            this.roadElements = roadElements;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the collection the flyout row item collection for the property grid.
        /// </summary>
        /// <returns>The flyout row item collection.</returns>
        public BindableCollection<IRoadElement> Items
        {
            get
            {
                return this.items;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Called when a IInfoFlyout closes.
        /// </summary>
        void IInfoFlyoutViewModel.OnClose()
        {
        }

        /// <summary>
        /// This method is called when a Screen is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The busy ticket is held only while the list is rebuilt and is released by the using
            // block even if Initialize throws.
            using (BusyTicket ticket = BusyManager.Instance.GetTicket(this.GetType(), "RoadElementsFlyoutViewModel.OnActivate"))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// This method is called when a screen is deactivated.
        /// </summary>
        /// <param name="close">if set to <c>true</c> the screen is closing.</param>
        protected override void OnDeactivate(bool close)
        {
            // Clearing on every deactivation means the list is empty while the panel is closed and
            // is rebuilt from roadElements on the next activation.
            this.Items.Clear();

            base.OnDeactivate(close);
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        private void Initialize()
        {
            if (this.roadElements != null && this.roadElements.Count > 0)
            {
                // The appender wraps the batch of clear and adds on Items; the rows are applied to
                // Items when the block disposes it.
                using (BindableCollectionAppender<IRoadElement> appender = new BindableCollectionAppender<IRoadElement>(this.Items))
                {
                    appender.Clear();

                    // Null entries are skipped and rows are sorted by Name, so the list order
                    // never depends on the order of the source list.
                    foreach (IRoadElement roadElements in this.roadElements.WhereNotNull().OrderBy(r => r.Name))
                    {
                        appender.Add(roadElements);
                    }
                }
            }
            else
            {
                // A null or empty source list still clears Items, so no rows from an earlier
                // activation stay visible.
                this.Items.Clear();
            }
        }

        #endregion Methods
    }
}
