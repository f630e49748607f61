using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// Data view model for a <see cref="FreeCode"/>
    /// </summary>
    public sealed class FreeCodeInfoGridViewModel : CodeInfoGridViewModel
    {
        #region Fields

        private FastLazy<ExtendedPosition> extendedPosition;

        private FastLazy<string> pointRole;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates a new instance of <see cref="FreeCodeInfoGridViewModel"/>
        /// </summary>
        /// <param name="context"></param>
        /// <param name="freeCode"></param>
        /// <param name="representation"></param>
        /// <param name="toolTip"></param>
        /// <param name="datetime"></param>
        public FreeCodeInfoGridViewModel(
            DomainItemViewModelContext context,
            IFreeCode freeCode,
            EntityRepresentation representation,
            string toolTip,
            DateTime datetime)
            : base(context, freeCode as IDomainObject, representation, toolTip, datetime)
        {
            // The base constructor has already run with the casted object by this point, so this
            // check only guards the setup of this class's own fields.
            if (freeCode == null)
            {
                throw new ArgumentNullException("freeCode");
            }

            SetFreeCode(freeCode);
        }

        /// <summary>
        /// Creates a new instance of <see cref="FreeCodeInfoGridViewModel"/>
        /// </summary>
        /// <param name="context"></param>
        /// <param name="technicalPoint"></param>
        /// <param name="representation"></param>
        /// <param name="toolTip"></param>
        /// <param name="datetime"></param>
        public FreeCodeInfoGridViewModel(
            DomainItemViewModelContext context,
            ITechnicalPoint technicalPoint,
            EntityRepresentation representation,
            string toolTip,
            DateTime datetime)
            : base(context, technicalPoint as IDomainObject, representation, toolTip, datetime)
        {
            // As with the free code constructor, the base has already received the casted object
            // before this check runs.
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            SetTechnicalPoint(technicalPoint);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the absolute <see cref="DateTime"/> of the free code.
        /// </summary>
        public DateTime AbsoluteDateTime { get; private set; }

        /// <summary>
        /// Gets the first ordinate of the position associated with the point
        /// </summary>
        public double FirstOrdinate
        {
            get
            {
                // Free codes never get a position, so every ordinate and WGS84 getter yields NaN
                // rather than throwing; these getters must stay null-checked for that reason.
                return extendedPosition == null ? double.NaN : extendedPosition.Value.FirstValue;
            }
        }

        /// <summary>
        /// Gets the point role of the point
        /// </summary>
        public string PointRole
        {
            get
            {
                return pointRole.Value;
            }
        }

        /// <summary>
        /// Gets the second ordinate of the position associated with the point
        /// </summary>
        public double SecondOrdinate
        {
            get
            {
                return extendedPosition == null ? double.NaN : extendedPosition.Value.SecondValue;
            }
        }

        /// <summary>
        /// Gets the third ordinate of the position associated with the point
        /// </summary>
        public double ThirdOrdinate
        {
            get
            {
                return extendedPosition == null ? double.NaN : extendedPosition.Value.ThirdValue;
            }
        }

        /// <summary>
        /// Gets the time offset of the free code.
        /// </summary>
        public TimeSpan TimeOffset { get; private set; }

        /// <summary>
        /// Gets the type of the free code.
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Gets the WGS84 elliptical height of the position associated with the point
        /// </summary>
        public double WGS84EllipsoidalHeight
        {
            get
            {
                return extendedPosition == null ? double.NaN : extendedPosition.Value.WGS84EllipsoidalHeight;
            }
        }

        /// <summary>
        /// Gets the WGS84 Latitude of the position associated with the point
        /// </summary>
        public double WGS84Latitude
        {
            get
            {
                return extendedPosition == null ? double.NaN : extendedPosition.Value.WGS84Latitude;
            }
        }

        /// <summary>
        /// Gets the WGS84 Longitude of the position associated with the point
        /// </summary>
        public double WGS84Longitude
        {
            get
            {
                return extendedPosition == null ? double.NaN : extendedPosition.Value.WGS84Longitude;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates the view model with a new free code
        /// </summary>
        /// <param name="modifiedFreeCode"></param>
        /// <param name="entityRepresentation"></param>
        public void UpdateFreeCode(FreeCode modifiedFreeCode, EntityRepresentation entityRepresentation)
        {
            // The new object is routed through ReplaceDomainObject, which calls
            // OnReplaceDomainObject to refresh every field shown in the row.
            ReplaceDomainObject(modifiedFreeCode, entityRepresentation);
        }

        /// <summary>
        /// Updates the view model with a modified technical point
        /// </summary>
        /// <param name="modifiedTechnicalPoint"></param>
        /// <param name="entityRepresentation"></param>
        public void UpdateTechnicalPoint(TechnicalPoint modifiedTechnicalPoint, EntityRepresentation entityRepresentation)
        {
            ReplaceDomainObject(modifiedTechnicalPoint, entityRepresentation);
        }

        #endregion

        #region Non-public methods

        /// <summary>
        /// Replaces the domain object.
        /// </summary>
        /// <param name="oldObject"></param>
        /// <param name="newObject"></param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The new object is either a free code or a technical point; anything else leaves the
            // previous values in place and only the base replacement runs.
            var freeCode = newObject as IFreeCode;
            var technicalPoint = newObject as ITechnicalPoint;

            if (freeCode != null)
            {
                SetFreeCode(freeCode);
            }
            else if (technicalPoint != null)
            {
                SetTechnicalPoint(technicalPoint);
            }

            // The fields are refreshed before the base call, so anything the base raises or reads
            // after replacement already sees the new object's values.
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Sets the internal data for a certain domain object.
        /// </summary>
        /// <param name="domainObject">The domain object</param>
        protected override void SetData(IDomainObject domainObject)
        {
            base.SetData(domainObject);

            var technicalPoint = domainObject as TechnicalPoint;
            var freeCode = domainObject as global::Alrinor.Sprout.Dom.Coding.FreeCode;

            if (technicalPoint != null)
            {
                FeatureCodeKind = CodeKind.Code;

                // A point without an abstract point is marked as a coded entry but keeps whatever
                // code instances the base left, since there is nothing to read them from.
                if (technicalPoint.AbstractPoint == null)
                {
                    return;
                }

                CodeInstances = technicalPoint.AbstractPoint.CodeInstances;
            }
            else if (freeCode != null)
            {
                FeatureCodeKind = CodeKind.Free;
                CodeInstances = freeCode.CodeInstances;
            }
        }

        /// <summary>
        /// Resets the free code properties.
        /// </summary>
        private void Reset()
        {
            // MinValue marks "no time", so a row whose object has no time sorts before any real
            // entry.
            AbsoluteDateTime = DateTime.MinValue;
            TimeOffset = TimeSpan.Zero;
            Type = string.Empty;
            extendedPosition = null;
            // Unlike the position, the role is never left null, so PointRole can read Value
            // without a null check; a free code gets the empty lazy instead of a translated role.
            pointRole = FastLazy.Empty;
        }

        /// <summary>
        /// Sets the free code.
        /// </summary>
        /// <param name="freeCode">The free code.</param>
        private void SetFreeCode(IFreeCode freeCode)
        {
            // SetData runs before Reset, which is fine because Reset only clears this class's own
            // fields; the code kind and code instances that SetData writes survive it.
            SetData((IDomainObject)freeCode);

            // Reset clears every field left over from a previously held object, so switching from
            // a point to a free code drops the stale position and role.
            Reset();

            if (freeCode == null)
            {
                return;
            }

            AbsoluteDateTime = freeCode.AbsoluteDateTime();
            TimeOffset = freeCode.TimeOffset;
            Type = Properties.Resources.FreeCode;
        }

        /// <summary>
        /// Sets the technical point.
        /// </summary>
        /// <param name="technicalPoint"></param>
        private void SetTechnicalPoint(ITechnicalPoint technicalPoint)
        {
            SetData((IDomainObject)technicalPoint);

            Reset();

            if (technicalPoint == null)
            {
                return;
            }

            // A point's time is taken as stored, whereas a free code's time is computed by
            // AbsoluteDateTime().
            AbsoluteDateTime = technicalPoint.DateTime;
            // Points use TimeSpan.MinValue, not the Zero that Reset sets, so a point's offset
            // stays distinguishable from a free code with a real zero offset.
            TimeOffset = TimeSpan.MinValue;
            Type = Properties.Resources.Point;
            // The position is built on first read of any ordinate or WGS84 value, using the
            // perspective current at that moment, and is then reused until the next reset.
            extendedPosition = new FastLazy<ExtendedPosition>(() => new ExtendedPosition(technicalPoint, Context.DocumentContext.Perspective));
            // The role translation is deferred in the same way, so it only runs for rows whose
            // role is actually displayed.
            pointRole = new FastLazy<string>(() => EnumTranslationProvider.GetTranslation(technicalPoint.PointRole));
        }

        #endregion
    }
}
