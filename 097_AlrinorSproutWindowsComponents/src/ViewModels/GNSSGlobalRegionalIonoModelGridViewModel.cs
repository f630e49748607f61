using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Represents a view model for the GNSSGlobalRegionalIonoModelGridView.
    /// </summary>
    public sealed class GNSSGlobalRegionalIonoModelGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Kept at DateTime.MinValue whenever the group, its model list or every model in it is
        /// missing, so such rows sort ahead of dated ones.
        /// </summary>
        private DateTime dateTime;
        private IGNSSMessageGroup gnssMessageGroup;
        private int numberOfModels;
        private string source;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSGlobalRegionalIonoModelGridViewModel" /> class.
        /// </summary>
        /// <param name="context">The view model context.</param>
        /// <param name="gnssMessageGroup">The GNSSMessageGroup.</param>
        /// <param name="entityRepresentation">The EntityRepresentation.</param>
        public GNSSGlobalRegionalIonoModelGridViewModel(DomainItemViewModelContext context, IGNSSMessageGroup gnssMessageGroup, EntityRepresentation entityRepresentation)
            : base(context, (DomainObject)gnssMessageGroup, entityRepresentation)
        {
            // Set before SetGNSSMessageGroup so the sort time has a defined value even though
            // Reset assigns the same value again.
            dateTime = DateTime.MinValue;
            SetGNSSMessageGroup(gnssMessageGroup);
        }

        /// <summary>
        /// Gets the sort date time of the object.
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public override DateTime DateTime
        {
            get { return dateTime; }
        }

        /// <summary>
        /// Gets the name of the filter.
        /// </summary>
        /// <value>
        /// The name of the filter.
        /// </value>
        public override string FilterName
        {
            get
            {
                // Date and source are appended so that filtering matches on the displayed epoch
                // and data source as well as the base text.
                return base.FilterName + DateTime + Source;
            }
        }

        /// <summary>
        /// Gets the GNSS message group.
        /// </summary>
        public IGNSSMessageGroup GNSSMessageGroup
        {
            get { return gnssMessageGroup; }
            private set { gnssMessageGroup = value; }
        }

        /// <summary>
        /// Gets the number of models.
        /// </summary>
        public int NumberOfModels
        {
            get { return numberOfModels; }
            private set { numberOfModels = value; }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        public string Source
        {
            get { return source; }
            private set { source = value; }
        }

        /// <summary>
        /// Updates the gnss mesage group.
        /// </summary>
        /// <param name="modifiedGNSSMessageGroup">The modified gnss mesage group.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        public void UpdateGNSSMesageGroup(GNSSMessageGroup modifiedGNSSMessageGroup, EntityRepresentation entityRepresentation)
        {
            ReplaceDomainObject(modifiedGNSSMessageGroup, entityRepresentation);
        }

        /// <summary>
        /// Called when replace a <see cref="T:Alrinor.Sprout.Model.IDomainObject" />.
        /// </summary>
        /// <param name="oldObject">The old object.</param>
        /// <param name="newObject">The new object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The base replacement runs first; the cached values are then rebuilt from the new
            // group.
            base.OnReplaceDomainObject(oldObject, newObject);
            SetGNSSMessageGroup((IGNSSMessageGroup)newObject);
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        private void Reset()
        {
            dateTime = DateTime.MinValue;
            NumberOfModels = 0;
            Source = null;
        }

        private void SetGNSSMessageGroup(IGNSSMessageGroup newGNSSMessageGroup)
        {
            GNSSMessageGroup = newGNSSMessageGroup;

            // Cached values are cleared first so that a group with no models, or no data source,
            // shows nothing left over from the previous group.
            Reset();

            IGNSSMessageGroup gnssMessageGroup = GNSSMessageGroup;
            if (gnssMessageGroup == null || gnssMessageGroup.GlobalRegionalIonoModels == null)
            {
                return;
            }

            // The count includes null entries, while the epoch below ignores them, so a list
            // holding only nulls shows a count with no date.
            NumberOfModels = GNSSMessageGroup.GlobalRegionalIonoModels.Count;
            if (GNSSMessageGroup.GlobalRegionalIonoModels.Count == 0)
            {
                return;
            }

            // The earliest non-null model gives the row its time; for epochs 10:05 and 09:40 the
            // row shows 09:40.
            IGNSSGlobalRegionalIonoModel gnssGlobalRegionalIonoModel = GNSSMessageGroup.GlobalRegionalIonoModels.WhereNotNull().OrderBy(m => m.Epoch).FirstOrDefault();
            if (gnssGlobalRegionalIonoModel != null)
            {
                // The epoch is shown as local time.
                dateTime = gnssGlobalRegionalIonoModel.Epoch.ToDateTime(DateTimeKind.Local);
            }

            // The source name stays null when the group has no data source.
            IDataSource dataSource = (IDataSource)GNSSMessageGroup.DataSource();
            if (dataSource != null)
            {
                Source = dataSource.Name;
            }
        }
    }
}
