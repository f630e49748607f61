/*
 * Backs an information flyout for one technical point. When activated, it looks up the point's
 * image groups in the document's query cache and takes the first group. It then searches that
 * group's stereo-pair application for the pair whose technical point matches, and exposes that
 * pair together with the current unit settings for binding. If any step finds nothing, it logs a
 * warning and stops. StereoPair then stays null and no change notification is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed class ImagePointFlyoutViewModel : Caliburn.Micro.Screen, IInfoFlyoutViewModel
    {
        #region private

        private static readonly NLog.Logger Logger;

        private readonly IDocumentContext documentContext;

        private readonly IList<IImageObservation> imageObservations;

        private readonly ITechnicalPoint technicalPoint;

        private IImageGroup imageGroup;

        private IStereoPair selectedStereoPair;

        #endregion

        #region Constructors

        static ImagePointFlyoutViewModel()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Both arguments are required and are checked for null before being stored.
        /// </summary>
        public ImagePointFlyoutViewModel(ITechnicalPoint technicalPoint, IDocumentContext documentContext)
        {
            this.imageObservations = new List<IImageObservation>();

            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.technicalPoint = technicalPoint;

            this.documentContext = documentContext;
        }

        #endregion

        #region IInfoFlyoutViewModel Members

        void IInfoFlyoutViewModel.OnClose() { }

        #endregion

        #region public

        public IImageGroup ImageGroup
        {
            get { return this.imageGroup; }
        }

        public IList<IImageObservation> ImageObservations
        {
            get { return this.imageObservations; }
        }

        public IStereoPair StereoPair
        {
            get { return this.selectedStereoPair; }
        }

        /// <summary>
        /// Returns the document's current unit settings. A change notification for it is raised
        /// once a stereo pair has been selected.
        /// </summary>
        public IUnitSettings UnitSettings
        {
            get
            {
                if (this.documentContext == null)
                {
                    return new UnitSettings();
                }

                return this.documentContext.UnitSettings.Current;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            // Initialize runs inside a busy ticket. The using block releases the ticket even if
            // the lookup throws.
            using (var ticket = BusyManager.Instance.GetTicket(GetType(), "ClearAllImageViews"))
            {
                this.Initialize();
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Compares technical points by metadata equality rather than by reference. A pair with no
        /// technical point never matches.
        /// </summary>
        private bool IsStereoPairOfTechnicalPoint(IStereoPair sp)
        {
            return sp.TechnicalPoint != null && Alrinor.Sprout.Dom.TechnicalPointMetadata.AreEqual(sp.TechnicalPoint, technicalPoint);
        }

        private void Initialize()
        {
            var dataSource = this.documentContext.QueryCache.TechnicalPointToStereoPairApplicationImageGroup;

            // The query cache maps a technical point to a set of image groups. An empty set ends
            // initialization with ImageGroup left null.
            ISet<ImageGroup> temp = dataSource[this.technicalPoint];

            if (temp.Count == 0)
            {
                return;
            }

            // When several groups exist, only a warning is logged. The first element in the set's
            // enumeration order is then used.
            if (temp.Count > 1)
            {
                Logger.Warn("Several image groups found for technical point {0}, the first one is taken", this.technicalPoint);
            }

            this.imageGroup = temp.FirstOrDefault();

            var stereoPairApplication = ((IStereoPairApplication)this.imageGroup.StereoPairApplication);

            // With no application or no pairs, ImageGroup stays set but StereoPair remains null.
            if (stereoPairApplication == null || stereoPairApplication.StereoPairs.Count == 0)
            {
                Logger.Warn("No stereo pairs found in image group {0}", this.imageGroup);
                return;
            }

            // The first pair whose technical point equals this flyout's point is taken. Any later
            // matches are ignored.
            var stereoPair = stereoPairApplication.StereoPairs.FirstOrDefault(this.IsStereoPairOfTechnicalPoint);

            if (stereoPair == null)
            {
                Logger.Warn("Stereo pair not found in image group {0} for technical point {1}", this.imageGroup, this.technicalPoint);
                return;
            }

            // Wraps the domain stereo pair in its view model for binding.
            this.selectedStereoPair = SproutDomainViewModel.TryBox<Alrinor.Sprout.Dom.Windows.Imaging.Applications.StereoPairViewModel>(stereoPair);

            // These notifications are reached only when a matching pair was found. Every earlier
            // return leaves bindings without an update.
            this.NotifyOfPropertyChange(() => StereoPair);

            this.NotifyOfPropertyChange(() => UnitSettings);
        }

        #endregion
    }
}
