/*
 * Grid row view model for a GNSS processing result that turns the result into a display name,
 * creation time, position count and a has-items flag. SetGNSSProcessingResult fills these in. It
 * runs once from the constructor and again from OnReplaceDomainObject when the domain object is
 * swapped. Each run starts with Reset, so a null result leaves the fields at their defaults
 * instead of keeping values from the previous result.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public sealed class GNSSProcessingResultGridViewModel : DomainItemViewModel
    {
        private int countPointsAndBaselines;
        private DateTime created;
        private IGNSSProcessingResult gnssProcessingResult;
        private bool hasItems;

        /// <summary>
        /// The base receives the result cast with as, which yields null if the result is not an
        /// IDomainObject. The null check below runs only after the base constructor.
        /// </summary>
        public GNSSProcessingResultGridViewModel(DomainItemViewModelContext context, IGNSSProcessingResult gnssProcessingResult)
            : base(context, gnssProcessingResult as IDomainObject)
        {
            if (gnssProcessingResult == null)
            {
                throw new ArgumentNullException(nameof(gnssProcessingResult));
            }

            this.SetGNSSProcessingResult(gnssProcessingResult);
        }

        public int CountPointsAndBaselines
        {
            get
            {
                return this.countPointsAndBaselines;
            }

            private set
            {
                this.countPointsAndBaselines = value;
            }
        }

        public DateTime Created
        {
            get
            {
                return this.created;
            }

            private set
            {
                this.created = value;
            }
        }

        public IGNSSProcessingResult GNSSProcessingResult
        {
            get
            {
                return this.gnssProcessingResult;
            }

            private set
            {
                this.gnssProcessingResult = value;
            }
        }

        public bool HasItems
        {
            get
            {
                return this.hasItems;
            }

            private set
            {
                this.hasItems = value;
            }
        }

        /// <summary>
        /// Replaces the domain object with the modified result and its representation. The derived
        /// fields are rebuilt only through the OnReplaceDomainObject override below.
        /// </summary>
        public void UpdateGNSSProcessingResult(GNSSProcessingResult modifiedGNSSProcessingResult)
        {
            this.ReplaceDomainObject(modifiedGNSSProcessingResult, modifiedGNSSProcessingResult.Representation());
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            // The direct cast throws InvalidCastException for a non-null object that is not an
            // IGNSSProcessingResult. A null object passes the cast and leaves the reset defaults
            // in place.
            this.SetGNSSProcessingResult((IGNSSProcessingResult)newObject);
        }

        private void Reset()
        {
            this.Name = string.Empty;
            this.Created = DateTime.MinValue;
            this.CountPointsAndBaselines = 0;
            this.HasItems = false;
        }

        private void SetGNSSProcessingResult(IGNSSProcessingResult newGNSSProcessingResult)
        {
            this.Reset();
            this.GNSSProcessingResult = newGNSSProcessingResult;

            if (this.GNSSProcessingResult != null)
            {
                this.CountPointsAndBaselines = this.GNSSProcessingResult.NumberOfGNSSPositions;
                this.Created = ((IResult)this.GNSSProcessingResult).Created;

                // An unnamed result falls back to its creation time formatted by the default
                // DateTimeFormatter, so the grid never shows an empty name for a real result.
                this.Name = string.IsNullOrEmpty(((IResult)this.GNSSProcessingResult).Name)
                    ? Alrinor.Sprout.Math.Units.DateTimeFormatter.Default.ToString(((IResult)this.GNSSProcessingResult).Created)
                    : ((IResult)this.GNSSProcessingResult).Name;

                // True when there is at least one GNSS position. For example, 3 positions gives
                // true and 0 gives false.
                this.HasItems = this.CountPointsAndBaselines > 0;
            }
        }
    }
}
